/*
 * Shows a dialog that is used when a quota limit is already active, letting the user overwrite it,
 * add to it, or cancel. The caller sets the quota fields, in seconds, before showing the form, and
 * the form's Owner must be a frmQuota. Load resets the owner's flags and shows the existing limit.
 * Each button records the user's choice both in this form's public int flags and in the owner's
 * fields, plus the static frmQuota.m_intClose. The caller reads these after the dialog closes.
 */
namespace VeldeRel
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    public class frmQuotaEnable : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnOverride;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnAddAdditional;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.GroupBox groupBox1;

        /// <summary>
        /// Choice flags are 1 when the user confirmed that action and 0 otherwise; the caller reads
        /// them after the form closes.
        /// </summary>
        public int m_intEnableOverride = 0;
        public int m_intEnableAdditional = 0;
        /// <summary>
        /// Set to 1 by Cancel or by rejecting a total over 24 hours, and reset to 0 when Overwrite
        /// is clicked.
        /// </summary>
        public int m_intCancel = 0;
        /// <summary>
        /// Quota values are in seconds, since every use passes them to TimeSpan.FromSeconds.
        /// </summary>
        public int m_intExistingQuota = 0;
        public int m_intAdditionalQuota = 0;
        public int m_intExistingTempQuota = 0;

        /// <summary>
        /// Fetched from Owner in each handler, because Load clears it in its finally block.
        /// </summary>
        private frmQuota objfrmQuota;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// ControlBox is false, so the only ways to close are the three buttons or Esc, which acts
        /// through CancelButton.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmQuotaEnable));
            this.btnOverride = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnAddAdditional = new System.Windows.Forms.Button();
            this.lblDescription = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOverride
            // 
            this.btnOverride.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnOverride.Location = new System.Drawing.Point(17, 72);
            this.btnOverride.Name = "btnOverride";
            this.btnOverride.Size = new System.Drawing.Size(169, 21);
            this.btnOverride.TabIndex = 0;
            this.btnOverride.Text = "Overwrite Quota Limit";
            this.btnOverride.UseVisualStyleBackColor = true;
            this.btnOverride.Click += new System.EventHandler(this.btnOverride_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(355, 72);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(107, 21);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnAddAdditional
            // 
            this.btnAddAdditional.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAddAdditional.Location = new System.Drawing.Point(192, 72);
            this.btnAddAdditional.Name = "btnAddAdditional";
            this.btnAddAdditional.Size = new System.Drawing.Size(157, 21);
            this.btnAddAdditional.TabIndex = 1;
            this.btnAddAdditional.Text = "Add an Additional Quota Limit";
            this.btnAddAdditional.UseVisualStyleBackColor = true;
            this.btnAddAdditional.Click += new System.EventHandler(this.btnAddAdditional_Click);
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDescription.Location = new System.Drawing.Point(21, 32);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(0, 13);
            this.lblDescription.TabIndex = 8;
            this.lblDescription.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnCancel);
            this.groupBox1.Controls.Add(this.lblDescription);
            this.groupBox1.Controls.Add(this.btnAddAdditional);
            this.groupBox1.Controls.Add(this.btnOverride);
            this.groupBox1.Location = new System.Drawing.Point(5, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(481, 107);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // frmQuotaEnable
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(491, 112);
            this.ControlBox = false;
            this.Controls.Add(this.groupBox1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmQuotaEnable";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Quota Limit";
            this.Load += new System.EventHandler(this.frmQuotaEnable_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        #region Constructor
        public frmQuotaEnable()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        #endregion

        #region Events
        /// <summary>
        /// This is Form_Load Event
        /// </summary>
        /// <param name="sender">System.Object</param>
        /// <param name="e">System.EventArgs</param>
        /// <returns>Returns Nothing</returns>
        private void frmQuotaEnable_Load(object sender, EventArgs e)
        {
            string strMsg = "";
            string strExistingQuota = "";

            try
            {
                // If Owner is not a frmQuota this is null, and the next owner assignment throws;
                // the exception is logged and the label stays empty.
                objfrmQuota = Owner as frmQuota;

                frmQuota.m_intClose = 0;
                objfrmQuota.m_intOverrideQuota = 0;
                objfrmQuota.m_intAddAdditionalQuota = 0;

                // For example, 5400 seconds shows "01 hr(s) 30 min(s)". Hours is only the hour
                // component (0–23), so 90000 seconds (25 h) would show "01 hr(s) 00 min(s)".
                TimeSpan tsExistingQuota = TimeSpan.FromSeconds(this.m_intExistingQuota);

                strExistingQuota = tsExistingQuota.Hours.ToString().PadLeft(2, '0') + " hr(s) " +
                            tsExistingQuota.Minutes.ToString().PadLeft(2, '0') + " min(s)";

                strMsg = "A quota limit of " + strExistingQuota + " is already active.";
                this.lblDescription.Text = strMsg;
            }
            catch (Exception exc)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(exc) + ": " + exc.Message +
                Environment.NewLine + exc.StackTrace, 0, true);
            }
            finally
            {
                // Runs even after an exception, so later handlers never reuse a stale reference.
                objfrmQuota = null;
            }
        }
        /// <summary>
        /// This is btnOverride Click Event
        /// </summary>
        /// <param name="sender">System.Object</param>
        /// <param name="e">System.EventArgs</param>
        /// <returns>Returns Nothing</returns>
        private void btnOverride_Click(object sender, EventArgs e)
        {
            try
            {
                frmQuota.m_intClose = 0;
                objfrmQuota = Owner as frmQuota;

                m_intCancel = 0;

                DialogResult dlgRes;

                // Yes records the override and closes the form. No clears the flags and leaves the
                // dialog open for another choice.
                dlgRes = MessageBox.Show("Are you sure you want to clear the existing quota usage and apply the new quota limit?", Config.g_cSTRMSGTITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dlgRes == DialogResult.Yes)
                {
                    this.m_intEnableOverride = 1;
                    objfrmQuota.m_intOverrideQuota = 1;

                    this.Close();
                }
                else
                {
                    this.m_intEnableOverride = 0;
                    objfrmQuota.m_intOverrideQuota = 0;

                    frmQuota.m_intClose = 0;
                }
            }
            catch (Exception exc)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(exc) + ": " + exc.Message +
                Environment.NewLine + exc.StackTrace, 0, true);
            }
        }
        /// <summary>
        /// This is btnAddAdditional Click Event
        /// </summary>
        /// <param name="sender">System.Object</param>
        /// <param name="e">System.EventArgs</param>
        /// <returns>Returns Nothing</returns>
        private void btnAddAdditional_Click(object sender, EventArgs e)
        {
            DialogResult dlgRes;
            string strNewQuota = "";

            string strExistingQuota = "";
            string strAdditionalQuota = "";
            string strTotalQuota = "";

            try
            {
                objfrmQuota = Owner as frmQuota;

                TimeSpan tsExistingQuota = TimeSpan.FromSeconds(this.m_intExistingQuota);

                strExistingQuota = tsExistingQuota.Hours.ToString().PadLeft(2, '0') + " hr(s) " +
                    tsExistingQuota.Minutes.ToString().PadLeft(2, '0') + " min(s) ";

                // The additional amount shown includes the existing temporary quota as well as the
                // new additional quota.
                TimeSpan tsAdditionalQuota = TimeSpan.FromSeconds(this.m_intAdditionalQuota + this.m_intExistingTempQuota);

                strAdditionalQuota = tsAdditionalQuota.Hours.ToString().PadLeft(2, '0') + " hr(s) " +
                    tsAdditionalQuota.Minutes.ToString().PadLeft(2, '0') + " min(s) ";

                // For example, existing 3600 + additional 1800 + temp 600 = 6000 s, which shows as
                // "01 hr(s) 40 min(s)".
                TimeSpan tsTotalQuota = TimeSpan.FromSeconds(this.m_intExistingQuota + this.m_intAdditionalQuota + this.m_intExistingTempQuota);

                strTotalQuota = tsTotalQuota.Hours.ToString().PadLeft(2, '0') + " hr(s) " +
                    tsTotalQuota.Minutes.ToString().PadLeft(2, '0') + " min(s) ";

                // Check if More than a day
                if ((tsTotalQuota.Days >= 1))
                {
                    MessageBox.Show("The quota limit exceeds 24 hr(s). Please apply a valid time.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                    // A rejected total sets the same cancel flags as btnCancel, but the form stays
                    // open with focus moved to Cancel.
                    frmQuota.m_intClose = 1;
                    m_intCancel = 1;

                    btnCancel.Focus();

                    return;
                }

                // The tabs line up the three labels in the confirmation message box.
                strNewQuota =
                    string.Format("Current Quota Limit\t\t: {0}" + "\n" + "Additional Quota Limit\t: {1}" + "\n" + "Total Quota Limit\t\t: {2}", strExistingQuota, strAdditionalQuota, strTotalQuota) + Environment.NewLine + Environment.NewLine +
                    "Are you sure you want to proceed with this new quota limit?.";

                dlgRes = MessageBox.Show(strNewQuota, Config.g_cSTRMSGTITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dlgRes == DialogResult.Yes)
                {
                    this.m_intEnableAdditional = 1;
                    objfrmQuota.m_intAddAdditionalQuota = 1;

                    this.Close();
                }
                else
                {
                    // Declining leaves the form open and clears only the additional-quota flags.
                    this.m_intEnableAdditional = 0;
                    objfrmQuota.m_intAddAdditionalQuota = 0;
                }
            }
            catch (Exception exc)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(exc) + ": " + exc.Message +
                Environment.NewLine + exc.StackTrace, 0, true);
            }
        }
        /// <summary>
        /// This is btnCancel Click Event
        /// </summary>
        /// <param name="sender">System.Object</param>
        /// <param name="e">System.EventArgs</param>
        /// <returns>Returns Nothing</returns>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Esc also reaches this handler, because this button is the form's CancelButton.
                m_intCancel = 1;
                frmQuota.m_intClose = 1;
                this.Close();
            }
            catch (Exception exc)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(exc) + ": " + exc.Message +
                Environment.NewLine + exc.StackTrace, 0, true);
            }
        }
        #endregion
    }
}
