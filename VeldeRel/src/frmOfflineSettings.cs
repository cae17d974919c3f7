/*
 * Shows and edits one group's offline settings as three on/off radio pairs. Load reads the stored
 * values for intGroupId through clsOffline, checks the matching buttons and then disables Apply.
 * After that, any CheckedChanged enables Apply again, so Apply's Enabled state tracks edits that
 * have not been saved. Apply turns the checked buttons into 1 or 0, writes them through clsOffline
 * and sends the same values to the console through BCAddin. OK and Cancel close the dialog, and OK
 * may save first. Errors are logged to the console with their HRESULT, message and stack trace.
 */
namespace VeldeRel
{
    using VeldeRel.Properties;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    
    /// <summary>
    /// Dialog for one group's offline client settings: internet access, URL filtering and
    /// application blocking.
    /// </summary>
    public class frmOfflineSettings : Form
    {
        private Button btnApply;
        private Button btnCancel;
        private Button btnOk;
        private IContainer components;
        /// <summary>
        /// Must be set before the form is shown, because Load reads it.
        /// </summary>
        public int intGroupId;
        /// <summary>
        /// Internal rather than private, so other code in the same assembly can reach the header
        /// and subtitle labels.
        /// </summary>
        internal Label lblClientSettings;
        internal Label lblHeader;
        private PictureBox pictureBox1;
        /// <summary>
        /// The six radio buttons form three pairs. Load sets them from the store and Apply reads
        /// them back, with the enable or ON button of each pair meaning 1.
        /// </summary>
        private RadioButton rbDisableAppBlocker;
        private RadioButton rbDisableUrlFilter;
        private RadioButton rbEnableAppBlocker;
        private RadioButton rbEnableUrlFilter;
        private RadioButton rbOFF;
        private RadioButton rbON;
        
        /// <summary>
        /// Builds the controls and wires their events. Load runs later, when the form is first
        /// shown, so intGroupId can still be set after construction.
        /// </summary>
        public frmOfflineSettings()
        {
            this.InitializeComponent();
        }
        
        /// <summary>
        /// Saves the three choices for intGroupId as 1 or 0, then notifies the console. A group
        /// with neither button checked saves 0.
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e)
        {
            clsOffline offline;
            int intOfflineInternet = 0;
            int intOfflineURLFilter = 0;
            int intOfflineAppBlocker = 0;
            try
            {
                // A new clsOffline is made on each click and dropped in finally.
                offline = new clsOffline();
                // Example: with ON, URL filter Disable and app blocker Enable checked, the three
                // values become 1, 0 and 1.
                if (this.rbON.Checked)
                {
                    intOfflineInternet = 1;
                }
                else if (this.rbOFF.Checked)
                {
                    intOfflineInternet = 0;
                }
                if (this.rbEnableUrlFilter.Checked)
                {
                    intOfflineURLFilter = 1;
                }
                else if (this.rbDisableUrlFilter.Checked)
                {
                    intOfflineURLFilter = 0;
                }
                if (this.rbEnableAppBlocker.Checked)
                {
                    intOfflineAppBlocker = 1;
                }
                else if (this.rbDisableAppBlocker.Checked)
                {
                    intOfflineAppBlocker = 0;
                }
                // The store is updated before the console is told. If this call throws, no message
                // is sent and Apply stays enabled.
                offline.UpdateOfflineSettings(this.intGroupId, intOfflineInternet, intOfflineURLFilter, intOfflineAppBlocker);
                // Every value is sent as a string, and the console group type travels with the
                // group id.
                BCAddin.SendMessageToConsole(BCDataProcess.getOfflineSettingsData(Convert.ToString(this.intGroupId), Convert.ToString(BCAddin.intConsoleGroupType), Convert.ToString(intOfflineInternet), Convert.ToString(intOfflineURLFilter), Convert.ToString(intOfflineAppBlocker)));
                // Apply is disabled only when both the save and the console message succeed.
                this.btnApply.Enabled = false;
            }
            catch (FormatException exception)
            {
                // The log text joins the HRESULT mapped from the exception, its message and its
                // stack trace, the same format every handler in this form uses.
                BCAddin.SendLogToConsole(Marshal.GetHRForException(exception) + ": " + exception.Message + Environment.NewLine + exception.StackTrace, 0, true);
            }
            finally
            {
                offline = null;
                // Focus moves to OK whether or not the save succeeded.
                this.btnOk.Focus();
            }
        }
        
        /// <summary>
        /// Closes without saving, so pending changes are discarded.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Closing does not touch the store or the console. Edits made before an earlier
                // Apply stay saved, and only later ones are lost.
                this.Close();
            }
            catch (Exception exception)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(exception) + ": " + exception.Message + Environment.NewLine + exception.StackTrace, 0, true);
                throw exception;
            }
        }
        
        /// <summary>
        /// Apply's Enabled flag serves as the unsaved-changes marker. OK saves only when changes
        /// are pending, then closes only if Apply ended up disabled. A FormatException caught
        /// inside btnApply_Click leaves Apply enabled, so the dialog stays open. Any other
        /// exception from the save reaches this handler, where it is logged and rethrown.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.btnApply.Enabled)
                {
                    this.btnApply_Click(sender, e);
                }
                // Tested again rather than in an else, because the save above can change it.
                if (!this.btnApply.Enabled)
                {
                    this.Close();
                }
            }
            catch (Exception exception)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(exception) + ": " + exception.Message + Environment.NewLine + exception.StackTrace, 0, true);
                throw exception;
            }
        }
        
        protected override void Dispose(bool disposing)
        {
            // Releases the component container when disposing from code. The base Form disposes
            // its child controls.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        private void frmOfflineSettings_Load(object sender, EventArgs e)
        {
            clsOffline offline;
            // Starts as an empty table and is replaced by the query result, which may be null.
            DataTable offlineSettings = new DataTable();
            try
            {
                offline = new clsOffline();
                offlineSettings = offline.GetOfflineSettings(this.intGroupId);
                if (offlineSettings != null)
                {
                    // If several rows come back, the last row wins. With a null table or zero
                    // rows, no radio button is checked, and Apply would then save 0 for every
                    // setting.
                    for (int i = 0; i < offlineSettings.Rows.Count; i++)
                    {
                        // Any value other than 1 is shown as off. A DBNull or non-numeric value
                        // throws FormatException, which leaves the later groups as they were.
                        if (Convert.ToInt32(offlineSettings.Rows[i]["OFFLINE_INTERNET"].ToString()) == 1)
                        {
                            this.rbON.Checked = true;
                            this.rbOFF.Checked = false;
                        }
                        else
                        {
                            this.rbON.Checked = false;
                            this.rbOFF.Checked = true;
                        }
                        // Each cell is turned into text before parsing, so a numeric column and a
                        // text column holding "1" both match.
                        if (Convert.ToInt32(offlineSettings.Rows[i]["OFFLINE_URL_FILTER"].ToString()) == 1)
                        {
                            this.rbEnableUrlFilter.Checked = true;
                            this.rbDisableUrlFilter.Checked = false;
                        }
                        else
                        {
                            this.rbEnableUrlFilter.Checked = false;
                            this.rbDisableUrlFilter.Checked = true;
                        }
                        if (Convert.ToInt32(offlineSettings.Rows[i]["OFFLINE_APP_BLOCKER"].ToString()) == 1)
                        {
                            this.rbEnableAppBlocker.Checked = true;
                            this.rbDisableAppBlocker.Checked = false;
                            // Skips the Disable branch below, which acts as the else case for the
                            // app blocker pair.
                            continue;
                        }
                        this.rbDisableAppBlocker.Checked = true;
                        this.rbEnableAppBlocker.Checked = false;
                    }
                }
            }
            catch (FormatException exception)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(exception) + ": " + exception.Message + Environment.NewLine + exception.StackTrace, 0, true);
            }
            catch (Exception exception2)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(exception2) + ": " + exception2.Message + Environment.NewLine + exception2.StackTrace, 0, true);
            }
            finally
            {
                // This must run after the radio buttons are set. Each Checked assignment above
                // fires a CheckedChanged handler that enables Apply, and loaded values must not
                // count as user changes.
                this.btnApply.Enabled = false;
                offline = null;
            }
        }
        
        /// <summary>
        /// Builds the layout. Each pair sits in its own GroupBox, because radio buttons exclude
        /// each other only within one container: checking ON clears OFF but leaves the URL filter
        /// pair alone. The internet and URL filter boxes are nested in gboxInternetSettings, and
        /// the app blocker pair sits in groupBox1. Apply starts disabled, and every radio button's
        /// CheckedChanged is wired to a handler that enables it.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(frmOfflineSettings));
            this.lblHeader = new Label();
            this.lblClientSettings = new Label();
            this.pictureBox1 = new PictureBox();
            this.gboxInternetSettings = new GroupBox();
            this.gboxInternet = new GroupBox();
            this.rbOFF = new RadioButton();
            this.rbON = new RadioButton();
            this.gboxURLFilter = new GroupBox();
            this.rbDisableUrlFilter = new RadioButton();
            this.rbEnableUrlFilter = new RadioButton();
            this.groupBox1 = new GroupBox();
            this.rbDisableAppBlocker = new RadioButton();
            this.rbEnableAppBlocker = new RadioButton();
            this.btnCancel = new Button();
            this.btnOk = new Button();
            this.btnApply = new Button();
            ((ISupportInitialize) this.pictureBox1).BeginInit();
            this.gboxInternetSettings.SuspendLayout();
            this.gboxInternet.SuspendLayout();
            this.gboxURLFilter.SuspendLayout();
            this.groupBox1.SuspendLayout();
            base.SuspendLayout();
            this.lblHeader.FlatStyle = FlatStyle.System;
            this.lblHeader.Font = new Font("Tahoma", 12f, FontStyle.Regular, GraphicsUnit.Point, 0xb2);
            this.lblHeader.ForeColor = Color.Green;
            this.lblHeader.Location = new Point(0x33, 6);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new Size(0x7d, 0x15);
            this.lblHeader.TabIndex = 0x29;
            this.lblHeader.Text = "Offline Settings";
            this.lblClientSettings.FlatStyle = FlatStyle.System;
            this.lblClientSettings.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblClientSettings.ForeColor = SystemColors.Highlight;
            this.lblClientSettings.Location = new Point(0x35, 0x1c);
            this.lblClientSettings.Name = "lblClientSettings";
            this.lblClientSettings.Size = new Size(0x174, 0x10);
            this.lblClientSettings.TabIndex = 0x27;
            this.lblClientSettings.Text = "Default settings for BrowseControl when BelreRix Server is unavailable";
            this.pictureBox1.Image = Resources.ClientSettings;
            this.pictureBox1.Location = new Point(12, 9);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(0x22, 0x22);
            this.pictureBox1.TabIndex = 40;
            this.pictureBox1.TabStop = false;
            this.gboxInternetSettings.Controls.Add(this.gboxInternet);
            this.gboxInternetSettings.Controls.Add(this.gboxURLFilter);
            this.gboxInternetSettings.ForeColor = SystemColors.Highlight;
            this.gboxInternetSettings.Location = new Point(12, 0x31);
            this.gboxInternetSettings.Name = "gboxInternetSettings";
            this.gboxInternetSettings.Size = new Size(0x1a2, 0x7d);
            this.gboxInternetSettings.TabIndex = 0;
            this.gboxInternetSettings.TabStop = false;
            this.gboxInternetSettings.Text = "Internet Settings";
            this.gboxInternet.Controls.Add(this.rbOFF);
            this.gboxInternet.Controls.Add(this.rbON);
            this.gboxInternet.ForeColor = SystemColors.Highlight;
            this.gboxInternet.Location = new Point(13, 13);
            this.gboxInternet.Name = "gboxInternet";
            this.gboxInternet.Size = new Size(0x188, 0x30);
            this.gboxInternet.TabIndex = 5;
            this.gboxInternet.TabStop = false;
            this.gboxInternet.Text = "Internet Access";
            this.rbOFF.AutoSize = true;
            this.rbOFF.ForeColor = Color.Black;
            this.rbOFF.Location = new Point(0x7d, 0x13);
            this.rbOFF.Name = "rbOFF";
            this.rbOFF.Size = new Size(0x2d, 0x11);
            this.rbOFF.TabIndex = 1;
            this.rbOFF.Text = "OFF";
            this.rbOFF.UseVisualStyleBackColor = true;
            this.rbOFF.CheckedChanged += new EventHandler(this.rbOFF_CheckedChanged);
            this.rbON.AutoSize = true;
            this.rbON.ForeColor = SystemColors.WindowText;
            this.rbON.Location = new Point(0x13, 0x13);
            this.rbON.Name = "rbON";
            this.rbON.Size = new Size(40, 0x11);
            this.rbON.TabIndex = 0;
            this.rbON.Text = "ON";
            this.rbON.UseVisualStyleBackColor = true;
            this.rbON.CheckedChanged += new EventHandler(this.rbON_CheckedChanged);
            this.gboxURLFilter.Controls.Add(this.rbDisableUrlFilter);
            this.gboxURLFilter.Controls.Add(this.rbEnableUrlFilter);
            this.gboxURLFilter.ForeColor = SystemColors.Highlight;
            this.gboxURLFilter.Location = new Point(13, 0x41);
            this.gboxURLFilter.Name = "gboxURLFilter";
            this.gboxURLFilter.Size = new Size(0x188, 0x30);
            this.gboxURLFilter.TabIndex = 4;
            this.gboxURLFilter.TabStop = false;
            this.gboxURLFilter.Text = "URL Filtering (Allowed/Blocked List)";
            this.rbDisableUrlFilter.AutoSize = true;
            this.rbDisableUrlFilter.ForeColor = Color.Black;
            this.rbDisableUrlFilter.Location = new Point(0x7d, 0x13);
            this.rbDisableUrlFilter.Name = "rbDisableUrlFilter";
            this.rbDisableUrlFilter.Size = new Size(0x3e, 0x11);
            this.rbDisableUrlFilter.TabIndex = 3;
            this.rbDisableUrlFilter.Text = "Disable ";
            this.rbDisableUrlFilter.UseVisualStyleBackColor = true;
            this.rbDisableUrlFilter.CheckedChanged += new EventHandler(this.rbDisableUrlFilter_CheckedChanged);
            this.rbEnableUrlFilter.AutoSize = true;
            this.rbEnableUrlFilter.ForeColor = Color.Black;
            this.rbEnableUrlFilter.Location = new Point(0x13, 0x13);
            this.rbEnableUrlFilter.Name = "rbEnableUrlFilter";
            this.rbEnableUrlFilter.Size = new Size(60, 0x11);
            this.rbEnableUrlFilter.TabIndex = 2;
            this.rbEnableUrlFilter.Text = "Enable ";
            this.rbEnableUrlFilter.UseVisualStyleBackColor = true;
            this.rbEnableUrlFilter.CheckedChanged += new EventHandler(this.rbEnableUrlFilter_CheckedChanged);
            this.groupBox1.Controls.Add(this.rbDisableAppBlocker);
            this.groupBox1.Controls.Add(this.rbEnableAppBlocker);
            this.groupBox1.ForeColor = SystemColors.Highlight;
            this.groupBox1.Location = new Point(12, 0xb2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(0x1a2, 0x30);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Application Blocker Settings";
            this.rbDisableAppBlocker.AutoSize = true;
            this.rbDisableAppBlocker.ForeColor = Color.Black;
            this.rbDisableAppBlocker.Location = new Point(0x8a, 20);
            this.rbDisableAppBlocker.Name = "rbDisableAppBlocker";
            this.rbDisableAppBlocker.Size = new Size(0x3b, 0x11);
            this.rbDisableAppBlocker.TabIndex = 1;
            this.rbDisableAppBlocker.Text = "Disable";
            this.rbDisableAppBlocker.UseVisualStyleBackColor = true;
            this.rbDisableAppBlocker.CheckedChanged += new EventHandler(this.rbDisableAppBlocker_CheckedChanged);
            this.rbEnableAppBlocker.AutoSize = true;
            this.rbEnableAppBlocker.ForeColor = Color.Black;
            this.rbEnableAppBlocker.Location = new Point(0x20, 20);
            this.rbEnableAppBlocker.Name = "rbEnableAppBlocker";
            this.rbEnableAppBlocker.Size = new Size(0x39, 0x11);
            this.rbEnableAppBlocker.TabIndex = 0;
            this.rbEnableAppBlocker.Text = "Enable";
            this.rbEnableAppBlocker.UseVisualStyleBackColor = true;
            this.rbEnableAppBlocker.CheckedChanged += new EventHandler(this.rbEnableAppBlocker_CheckedChanged);
            this.btnCancel.FlatStyle = FlatStyle.System;
            this.btnCancel.Location = new Point(0x113, 0xea);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(0x4b, 0x15);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.btnOk.FlatStyle = FlatStyle.System;
            this.btnOk.Location = new Point(0xc3, 0xea);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(0x4b, 0x15);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "&OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.btnApply.Enabled = false;
            this.btnApply.FlatStyle = FlatStyle.System;
            this.btnApply.Location = new Point(0x163, 0xea);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new Size(0x4b, 0x15);
            this.btnApply.TabIndex = 4;
            this.btnApply.Text = "&Apply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new EventHandler(this.btnApply_Click);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            base.ClientSize = new Size(440, 0x107);
            base.Controls.Add(this.btnCancel);
            base.Controls.Add(this.btnOk);
            base.Controls.Add(this.btnApply);
            base.Controls.Add(this.groupBox1);
            base.Controls.Add(this.gboxInternetSettings);
            base.Controls.Add(this.lblHeader);
            base.Controls.Add(this.pictureBox1);
            base.Controls.Add(this.lblClientSettings);
            this.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            base.FormBorderStyle = FormBorderStyle.Fixed3D;
            base.Icon = (Icon) manager.GetObject("$this.Icon");
            base.KeyPreview = true;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "frmOfflineSettings";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Offline Settings";
            base.Load += new EventHandler(this.frmOfflineSettings_Load);
            ((ISupportInitialize) this.pictureBox1).EndInit();
            this.gboxInternetSettings.ResumeLayout(false);
            this.gboxInternet.ResumeLayout(false);
            this.gboxInternet.PerformLayout();
            this.gboxURLFilter.ResumeLayout(false);
            this.gboxURLFilter.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            base.ResumeLayout(false);
        }
        
        /// <summary>
        /// Runs for both the button being checked and its partner being cleared, since both raise
        /// CheckedChanged. A single click therefore calls two handlers, and both set the same flag.
        /// </summary>
        private void rbDisableAppBlocker_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                this.btnApply.Enabled = true;
            }
            catch (FormatException exception)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(exception) + ": " + exception.Message + Environment.NewLine + exception.StackTrace, 0, true);
            }
        }
        
        /// <summary>
        /// Enables Apply when the URL filter choice changes. Its body matches the other five radio
        /// handlers.
        /// </summary>
        private void rbDisableUrlFilter_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                this.btnApply.Enabled = true;
            }
            catch (FormatException exception)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(exception) + ": " + exception.Message + Environment.NewLine + exception.StackTrace, 0, true);
            }
        }
        
        /// <summary>
        /// Enables Apply when the app blocker choice changes, including while Load sets it from the
        /// store.
        /// </summary>
        private void rbEnableAppBlocker_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                this.btnApply.Enabled = true;
            }
            catch (FormatException exception)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(exception) + ": " + exception.Message + Environment.NewLine + exception.StackTrace, 0, true);
            }
        }
        
        /// <summary>
        /// Enables Apply on a URL filter change. Load's finally later clears the flag raised while
        /// the stored values are loaded.
        /// </summary>
        private void rbEnableUrlFilter_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                this.btnApply.Enabled = true;
            }
            catch (FormatException exception)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(exception) + ": " + exception.Message + Environment.NewLine + exception.StackTrace, 0, true);
            }
        }
        
        /// <summary>
        /// Enables Apply on an internet access change. The ON handler below does the same for its
        /// partner button.
        /// </summary>
        private void rbOFF_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                this.btnApply.Enabled = true;
            }
            catch (FormatException exception)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(exception) + ": " + exception.Message + Environment.NewLine + exception.StackTrace, 0, true);
            }
        }
        
        /// <summary>
        /// Every radio button handler marks the form dirty. Switching back to the loaded value
        /// still leaves Apply enabled.
        /// </summary>
        private void rbON_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                this.btnApply.Enabled = true;
            }
            catch (FormatException exception)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(exception) + ": " + exception.Message + Environment.NewLine + exception.StackTrace, 0, true);
            }
        }
        
        /// <summary>
        /// Layout containers only. Besides grouping the controls visually, they set the scope of
        /// radio exclusivity, and no code reads their state.
        /// </summary>
        private GroupBox gboxInternet;
        private GroupBox gboxInternetSettings;
        private GroupBox gboxURLFilter;
        private GroupBox groupBox1;
    }
}
