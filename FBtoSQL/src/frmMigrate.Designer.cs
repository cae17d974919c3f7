namespace FBtoSQL
{
    partial class frmMigrate
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.chkAPTrackingData = new System.Windows.Forms.CheckBox();
            this.chkBRTrackingData = new System.Windows.Forms.CheckBox();
            this.chkURL = new System.Windows.Forms.CheckBox();
            this.chkURLBandwidth = new System.Windows.Forms.CheckBox();
            this.lblPeriod = new System.Windows.Forms.Label();
            this.dtpStartDate = new System.Windows.Forms.DateTimePicker();
            this.dtpEndDate = new System.Windows.Forms.DateTimePicker();
            this.lblDataBaseType = new System.Windows.Forms.Label();
            this.cboDataBaseType = new System.Windows.Forms.ComboBox();
            this.btnMigrate = new System.Windows.Forms.Button();
            this.btnStop = new System.Windows.Forms.Button();
            this.lblStatus = new System.Windows.Forms.Label();
            this.tmrStatus = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            this.chkAPTrackingData.Location = new System.Drawing.Point(12, 12);
            this.chkAPTrackingData.Name = "chkAPTrackingData";
            this.chkAPTrackingData.Size = new System.Drawing.Size(400, 20);
            this.chkAPTrackingData.Text = "Migrate application tracking data";
            this.chkBRTrackingData.Location = new System.Drawing.Point(12, 36);
            this.chkBRTrackingData.Name = "chkBRTrackingData";
            this.chkBRTrackingData.Size = new System.Drawing.Size(400, 20);
            this.chkBRTrackingData.Text = "Migrate browsing tracking data";
            this.chkURL.Checked = true;
            this.chkURL.Location = new System.Drawing.Point(32, 60);
            this.chkURL.Name = "chkURL";
            this.chkURL.Size = new System.Drawing.Size(380, 20);
            this.chkURL.Text = "URLs";
            this.chkURLBandwidth.Location = new System.Drawing.Point(32, 84);
            this.chkURLBandwidth.Name = "chkURLBandwidth";
            this.chkURLBandwidth.Size = new System.Drawing.Size(380, 20);
            this.chkURLBandwidth.Text = "URL bandwidth";
            this.lblPeriod.Location = new System.Drawing.Point(12, 112);
            this.lblPeriod.Name = "lblPeriod";
            this.lblPeriod.Size = new System.Drawing.Size(120, 20);
            this.lblPeriod.Text = "Tracking data from";
            this.dtpStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpStartDate.Location = new System.Drawing.Point(136, 110);
            this.dtpStartDate.Name = "dtpStartDate";
            this.dtpStartDate.Size = new System.Drawing.Size(130, 20);
            this.dtpEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpEndDate.Location = new System.Drawing.Point(276, 110);
            this.dtpEndDate.Name = "dtpEndDate";
            this.dtpEndDate.Size = new System.Drawing.Size(130, 20);
            this.lblDataBaseType.Location = new System.Drawing.Point(12, 144);
            this.lblDataBaseType.Name = "lblDataBaseType";
            this.lblDataBaseType.Size = new System.Drawing.Size(120, 20);
            this.lblDataBaseType.Text = "Target database";
            this.cboDataBaseType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDataBaseType.Items.AddRange(new object[] { "Firebird", "SQL Server" });
            this.cboDataBaseType.Location = new System.Drawing.Point(136, 142);
            this.cboDataBaseType.Name = "cboDataBaseType";
            this.cboDataBaseType.Size = new System.Drawing.Size(130, 21);
            this.btnMigrate.Location = new System.Drawing.Point(236, 176);
            this.btnMigrate.Name = "btnMigrate";
            this.btnMigrate.Size = new System.Drawing.Size(80, 24);
            this.btnMigrate.Text = "Migrate";
            this.btnMigrate.Click += new System.EventHandler(this.btnMigrate_Click);
            this.btnStop.Enabled = false;
            this.btnStop.Location = new System.Drawing.Point(326, 176);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(80, 24);
            this.btnStop.Text = "Stop";
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            this.lblStatus.Location = new System.Drawing.Point(12, 212);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(400, 40);
            this.tmrStatus.Interval = 200;
            this.tmrStatus.Tick += new System.EventHandler(this.tmrStatus_Tick);
            this.ClientSize = new System.Drawing.Size(424, 264);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.chkAPTrackingData, this.chkBRTrackingData, this.chkURL, this.chkURLBandwidth, this.lblPeriod, this.dtpStartDate, this.dtpEndDate, this.lblDataBaseType, this.cboDataBaseType, this.btnMigrate, this.btnStop, this.lblStatus });
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmMigrate";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "BelreRix Firebird to SQL Server Migration";
            this.Load += new System.EventHandler(this.frmMigrate_Load);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.CheckBox chkAPTrackingData;
        private System.Windows.Forms.CheckBox chkBRTrackingData;
        private System.Windows.Forms.CheckBox chkURL;
        private System.Windows.Forms.CheckBox chkURLBandwidth;
        private System.Windows.Forms.Label lblPeriod;
        private System.Windows.Forms.DateTimePicker dtpStartDate;
        private System.Windows.Forms.DateTimePicker dtpEndDate;
        private System.Windows.Forms.Label lblDataBaseType;
        private System.Windows.Forms.ComboBox cboDataBaseType;
        private System.Windows.Forms.Button btnMigrate;
        private System.Windows.Forms.Button btnStop;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Timer tmrStatus;
    }
}
