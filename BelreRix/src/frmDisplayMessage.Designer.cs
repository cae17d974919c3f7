using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using EvnoLor;
namespace BelreRix
{
    public class frmDisplayMessage : System.Windows.Forms.Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnOK;
        internal System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.PictureBox pboxImage;
        internal System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.Label lblContactInfo1;
        private System.Windows.Forms.Label lblContactInfo2;
        private System.Windows.Forms.LinkLabel lnkContactUs;
        private System.Windows.Forms.GroupBox gboxline;
        private System.Windows.Forms.GroupBox gboxMessageExpired;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDisplayMessage));
            this.btnOK = new System.Windows.Forms.Button();
            this.lblHeader = new System.Windows.Forms.Label();
            this.pboxImage = new System.Windows.Forms.PictureBox();
            this.lblDescription = new System.Windows.Forms.Label();
            this.lblContactInfo1 = new System.Windows.Forms.Label();
            this.lblContactInfo2 = new System.Windows.Forms.Label();
            this.lnkContactUs = new System.Windows.Forms.LinkLabel();
            this.gboxline = new System.Windows.Forms.GroupBox();
            this.gboxMessageExpired = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.pboxImage)).BeginInit();
            this.gboxMessageExpired.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnOK.Location = new System.Drawing.Point(555, 264);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 21);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // lblHeader
            // 
            this.lblHeader.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblHeader.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.lblHeader.ForeColor = System.Drawing.Color.Green;
            this.lblHeader.Location = new System.Drawing.Point(76, 13);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(182, 21);
            this.lblHeader.TabIndex = 80;
            this.lblHeader.Text = "License Information";
            // 
            // pboxImage
            // 
            this.pboxImage.Image = global::BelreRix.Properties.Resources.cw64;
            this.pboxImage.Location = new System.Drawing.Point(6, 9);
            this.pboxImage.Name = "pboxImage";
            this.pboxImage.Size = new System.Drawing.Size(64, 50);
            this.pboxImage.TabIndex = 79;
            this.pboxImage.TabStop = false;
            // 
            // lblDescription
            // 
            this.lblDescription.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblDescription.ForeColor = System.Drawing.SystemColors.Highlight;
            this.lblDescription.Location = new System.Drawing.Point(77, 35);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(181, 13);
            this.lblDescription.TabIndex = 78;
            this.lblDescription.Text = "License information of the solutions";
            // 
            // lblContactInfo1
            // 
            this.lblContactInfo1.AutoSize = true;
            this.lblContactInfo1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblContactInfo1.Location = new System.Drawing.Point(10, 139);
            this.lblContactInfo1.Name = "lblContactInfo1";
            this.lblContactInfo1.Size = new System.Drawing.Size(412, 13);
            this.lblContactInfo1.TabIndex = 8;
            this.lblContactInfo1.Text = "Please contact a sales representative in your region. For contact details, please" +
                " visit";
            // 
            // lblContactInfo2
            // 
            this.lblContactInfo2.AutoSize = true;
            this.lblContactInfo2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblContactInfo2.Location = new System.Drawing.Point(10, 167);
            this.lblContactInfo2.Name = "lblContactInfo2";
            this.lblContactInfo2.Size = new System.Drawing.Size(422, 13);
            this.lblContactInfo2.TabIndex = 10;
            this.lblContactInfo2.Text = "To apply your new license key, on the BelreRix Console, click on Help > Licens" +
                "ing.\r\n";
            // 
            // lnkContactUs
            // 
            this.lnkContactUs.AutoSize = true;
            this.lnkContactUs.LinkColor = System.Drawing.SystemColors.Highlight;
            this.lnkContactUs.Location = new System.Drawing.Point(422, 139);
            this.lnkContactUs.Name = "lnkContactUs";
            this.lnkContactUs.Size = new System.Drawing.Size(193, 13);
            this.lnkContactUs.TabIndex = 80;
            this.lnkContactUs.TabStop = true;
            this.lnkContactUs.Text = "http://www.vendor.example/contact/";
            this.lnkContactUs.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkContactUs_LinkClicked);
            // 
            // gboxline
            // 
            this.gboxline.Location = new System.Drawing.Point(9, 124);
            this.gboxline.Name = "gboxline";
            this.gboxline.Size = new System.Drawing.Size(608, 6);
            this.gboxline.TabIndex = 81;
            this.gboxline.TabStop = false;
            // 
            // gboxMessageExpired
            // 
            this.gboxMessageExpired.Controls.Add(this.gboxline);
            this.gboxMessageExpired.Controls.Add(this.lnkContactUs);
            this.gboxMessageExpired.Controls.Add(this.lblContactInfo2);
            this.gboxMessageExpired.Controls.Add(this.lblContactInfo1);
            this.gboxMessageExpired.ForeColor = System.Drawing.SystemColors.Highlight;
            this.gboxMessageExpired.Location = new System.Drawing.Point(6, 61);
            this.gboxMessageExpired.Name = "gboxMessageExpired";
            this.gboxMessageExpired.Size = new System.Drawing.Size(624, 196);
            this.gboxMessageExpired.TabIndex = 77;
            this.gboxMessageExpired.TabStop = false;
            // 
            // frmDisplayMessage
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnOK;
            this.ClientSize = new System.Drawing.Size(636, 291);
            this.Controls.Add(this.lblHeader);
            this.Controls.Add(this.pboxImage);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.gboxMessageExpired);
            this.Controls.Add(this.btnOK);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDisplayMessage";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "License Information";
            this.Load += new System.EventHandler(this.frmDisplayMessage_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pboxImage)).EndInit();
            this.gboxMessageExpired.ResumeLayout(false);
            this.gboxMessageExpired.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        public frmDisplayMessage()
        {
            InitializeComponent();
        } //end of constructor

        void CreateLicenceInfoTable(int intRowCount, int intAP, int intBC, int intBR, int intPM, int intCF)
        {
            System.Windows.Forms.TableLayoutPanel tableLayoutPanelLicensingInfo = null;
            System.Windows.Forms.Label lblAPRegisterDays = null;
            System.Windows.Forms.Label lblAPStatus = null;
            System.Windows.Forms.Label lblBCRegisterDays = null;
            System.Windows.Forms.Label lblBCStatus = null;
            System.Windows.Forms.Label lblBRRegisterDays = null;
            System.Windows.Forms.Label lblBRStatus = null;
            System.Windows.Forms.Label lblPMRegisterDays = null;
            System.Windows.Forms.Label lblPMStatus = null;
            System.Windows.Forms.Label lblCFRegisterDays = null;
            System.Windows.Forms.Label lblCFStatus = null;
            string strStopDate = "";
            string strDaysLeft = "";
            clsRegistration clsRegistration = null;

            try
            {
                clsRegistration = new clsRegistration();
                //create panel
                tableLayoutPanelLicensingInfo = new System.Windows.Forms.TableLayoutPanel();
                tableLayoutPanelLicensingInfo.Location = new System.Drawing.Point(13, 15);
                tableLayoutPanelLicensingInfo.Name = "TableLayoutPanel1";
                tableLayoutPanelLicensingInfo.ForeColor = System.Drawing.Color.Crimson;
                tableLayoutPanelLicensingInfo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                switch (intRowCount)
                {
                    case 1:
                        tableLayoutPanelLicensingInfo.Size = new System.Drawing.Size(580, 29);
                        break;
                    case 2:
                        tableLayoutPanelLicensingInfo.Size = new System.Drawing.Size(580, 54);
                        break;
                    case 3:
                        tableLayoutPanelLicensingInfo.Size = new System.Drawing.Size(580, 75);
                        break;
                    case 4:
                        tableLayoutPanelLicensingInfo.Size = new System.Drawing.Size(580, 100);
                        break;
                    case 5:
                        tableLayoutPanelLicensingInfo.Size = new System.Drawing.Size(580, 125);
                        break;
                }
                tableLayoutPanelLicensingInfo.TabIndex = 0;
                tableLayoutPanelLicensingInfo.ColumnCount = 2;
                tableLayoutPanelLicensingInfo.RowCount = intRowCount;
                tableLayoutPanelLicensingInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 32f));
                tableLayoutPanelLicensingInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 68f));
                switch (intRowCount)
                {
                    case 1:
                        tableLayoutPanelLicensingInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26));
                        break;
                    case 2:
                        tableLayoutPanelLicensingInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26));
                        tableLayoutPanelLicensingInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26));
                        break;
                    case 3:
                        tableLayoutPanelLicensingInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26));
                        tableLayoutPanelLicensingInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26));
                        tableLayoutPanelLicensingInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26));
                        break;
                    case 4:
                        tableLayoutPanelLicensingInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26));
                        tableLayoutPanelLicensingInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26));
                        tableLayoutPanelLicensingInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26));
                        tableLayoutPanelLicensingInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26));
                        break;
                    case 5:
                        tableLayoutPanelLicensingInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26));
                        tableLayoutPanelLicensingInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26));
                        tableLayoutPanelLicensingInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26));
                        tableLayoutPanelLicensingInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26));
                        tableLayoutPanelLicensingInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26));
                        break;
                }

                //Add first row of the panel with ap register status
                if (intAP == 1)
                {
                    //first column
                    lblAPRegisterDays = new System.Windows.Forms.Label();
                    lblAPRegisterDays.Text = "AccessPatrol";
                    lblAPRegisterDays.Dock = System.Windows.Forms.DockStyle.Fill;
                    lblAPRegisterDays.AutoSize = false;
                    lblAPRegisterDays.Size = new System.Drawing.Size(109, 13);
                    lblAPRegisterDays.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                    this.Controls.Add(lblAPRegisterDays);

                    //second column
                    lblAPStatus = new System.Windows.Forms.Label();
                    strStopDate = string.Format("{0:MM/dd/yyyy}", Convert.ToDateTime(clsRegistration.getStopDate(0)));
                    strDaysLeft = Convert.ToString(clsRegistration.getDaysLeft(0));

                    //display message according to number of days left
                    if ((strDaysLeft) == "0")
                        lblAPStatus.Text = " -    Evaluation period expired.";
                    else
                        lblAPStatus.Text = " -    Evaluation period valid till  " + strStopDate + ",  " + strDaysLeft + " day(s) left.";
                    lblAPStatus.AutoSize = false;
                    lblAPStatus.Size = new System.Drawing.Size(372, 13);
                    lblAPStatus.Dock = System.Windows.Forms.DockStyle.Fill;
                    lblAPStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                    this.Controls.Add(lblAPStatus);
                    strStopDate = "";
                    strDaysLeft = "";
                }

                //Add second row of the panel with bc register status
                if (intBC == 1)
                {
                    //first column
                    lblBCRegisterDays = new System.Windows.Forms.Label();
                    lblBCRegisterDays.Text = "BrowseControl";
                    lblBCRegisterDays.AutoSize = false;
                    lblBCRegisterDays.Size = new System.Drawing.Size(109, 13);
                    lblBCRegisterDays.Dock = System.Windows.Forms.DockStyle.Fill;
                    lblBCRegisterDays.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                    this.Controls.Add(lblBCRegisterDays);

                    //second column
                    lblBCStatus = new System.Windows.Forms.Label();
                    strStopDate = string.Format("{0:MM/dd/yyyy}", Convert.ToDateTime(clsRegistration.getStopDate(1)));
                    strDaysLeft = Convert.ToString(clsRegistration.getDaysLeft(1));

                    //display message according to number of days left
                    if ((strDaysLeft) == "0")
                        lblBCStatus.Text = " -    Evaluation period expired.";
                    else
                        lblBCStatus.Text = " -    Evaluation period valid till  " + strStopDate + ",  " + strDaysLeft + " day(s) left.";
                    lblBCStatus.AutoSize = false;
                    lblBCStatus.Size = new System.Drawing.Size(372, 13);
                    lblBCStatus.Dock = System.Windows.Forms.DockStyle.Fill;
                    lblBCStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                    this.Controls.Add(lblBCStatus);
                    strStopDate = "";
                    strDaysLeft = "";
                }

                //Add third row of the panel with content filtering register status
                if (intCF == 1)
                {
                    //first column
                    lblCFRegisterDays = new System.Windows.Forms.Label();
                    lblCFRegisterDays.Text = "BrowseControl – Category Filtering";
                    lblCFRegisterDays.AutoSize = false;
                    lblCFRegisterDays.Size = new System.Drawing.Size(109, 13);
                    lblCFRegisterDays.Dock = System.Windows.Forms.DockStyle.Fill;
                    lblCFRegisterDays.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                    this.Controls.Add(lblCFRegisterDays);

                    //second column
                    lblCFStatus = new System.Windows.Forms.Label();
                    strStopDate = string.Format("{0:MM/dd/yyyy}", Convert.ToDateTime(clsRegistration.getContentFilterStopDate()));
                    strDaysLeft = Convert.ToString(clsRegistration.getContentFilterDaysLeft());

                    //display message according to number of days left
                    if ((strDaysLeft) == "0")
                        lblCFStatus.Text = " -    Subscription period expired.";
                    else
                        lblCFStatus.Text = " -    Subscription period valid till  " + strStopDate + ",  " + strDaysLeft + " day(s) left.";
                    lblCFStatus.AutoSize = false;
                    lblCFStatus.Size = new System.Drawing.Size(372, 13);
                    lblCFStatus.Dock = System.Windows.Forms.DockStyle.Fill;
                    lblCFStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                    this.Controls.Add(lblCFStatus);

                    strStopDate = "";
                    strDaysLeft = "";
                }

                //Add fourth row of the panel with br register status
                if (intBR == 1)
                {
                    //first column
                    lblBRRegisterDays = new System.Windows.Forms.Label();
                    lblBRRegisterDays.Text = "BrowseReporter";
                    lblBRRegisterDays.AutoSize = false;
                    lblBRRegisterDays.Size = new System.Drawing.Size(109, 13);
                    lblBRRegisterDays.Dock = System.Windows.Forms.DockStyle.Fill;
                    lblBRRegisterDays.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                    this.Controls.Add(lblBRRegisterDays);

                    //second column
                    lblBRStatus = new System.Windows.Forms.Label();
                    strStopDate = string.Format("{0:MM/dd/yyyy}", Convert.ToDateTime(clsRegistration.getStopDate(2)));
                    strDaysLeft = Convert.ToString(clsRegistration.getDaysLeft(2));

                    //display message according to number of days left
                    if ((strDaysLeft) == "0")
                        lblBRStatus.Text = " -    Evaluation period expired.";
                    else
                        lblBRStatus.Text = " -    Evaluation period valid till  " + strStopDate + ",  " + strDaysLeft + " day(s) left.";
                    lblBRStatus.AutoSize = false;
                    lblBRStatus.Size = new System.Drawing.Size(372, 13);
                    lblBRStatus.Dock = System.Windows.Forms.DockStyle.Fill;
                    lblBRStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                    this.Controls.Add(lblBRStatus);
                    strStopDate = "";
                    strDaysLeft = "";
                }

                //Add fifth row of the panel with pm register status
                if (intPM == 1)
                {
                    //first column
                    lblPMRegisterDays = new System.Windows.Forms.Label();
                    lblPMRegisterDays.Text = "enPowerManager";
                    lblPMRegisterDays.AutoSize = false;
                    lblPMRegisterDays.Size = new System.Drawing.Size(109, 13);
                    lblPMRegisterDays.Dock = System.Windows.Forms.DockStyle.Fill;
                    lblPMRegisterDays.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                    this.Controls.Add(lblPMRegisterDays);

                    //second column
                    lblPMStatus = new System.Windows.Forms.Label();
                    strStopDate = string.Format("{0:MM/dd/yyyy}", Convert.ToDateTime(clsRegistration.getStopDate(3)));
                    strDaysLeft = Convert.ToString(clsRegistration.getDaysLeft(3));

                    //display message according to number of days left
                    if ((strDaysLeft) == "0")
                        lblPMStatus.Text = " -    Evaluation period expired.";
                    else
                        lblPMStatus.Text = " -    Evaluation period valid till  " + strStopDate + ",  " + strDaysLeft + " day(s) left.";
                    lblPMStatus.AutoSize = false;
                    lblPMStatus.Size = new System.Drawing.Size(372, 13);
                    lblPMStatus.Dock = System.Windows.Forms.DockStyle.Fill;
                    lblPMStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                    this.Controls.Add(lblPMStatus);
                    strStopDate = "";
                    strDaysLeft = "";
                }
                if (intAP == 1 && intBC == 1 && intCF == 1 && intBR == 1 && intPM == 1)
                {
                    tableLayoutPanelLicensingInfo.Controls.Add(lblAPRegisterDays, 0, 0);
                    tableLayoutPanelLicensingInfo.Controls.Add(lblAPStatus, 1, 0);
                    tableLayoutPanelLicensingInfo.Controls.Add(lblBCRegisterDays, 0, 1);
                    tableLayoutPanelLicensingInfo.Controls.Add(lblBCStatus, 1, 1);
                    tableLayoutPanelLicensingInfo.Controls.Add(lblCFRegisterDays, 0, 2);
                    tableLayoutPanelLicensingInfo.Controls.Add(lblCFStatus, 1, 2);
                    tableLayoutPanelLicensingInfo.Controls.Add(lblBRRegisterDays, 0, 3);
                    tableLayoutPanelLicensingInfo.Controls.Add(lblBRStatus, 1, 3);
                    tableLayoutPanelLicensingInfo.Controls.Add(lblPMRegisterDays, 0, 4);
                    tableLayoutPanelLicensingInfo.Controls.Add(lblPMStatus, 1, 4);

                }
                else if (intAP == 1 && intBC == 0 && intCF == 1 && intBR == 1 && intPM == 1)
                {
                    tableLayoutPanelLicensingInfo.Controls.Add(lblAPRegisterDays, 0, 0);
                    tableLayoutPanelLicensingInfo.Controls.Add(lblAPStatus, 1, 0);
                    tableLayoutPanelLicensingInfo.Controls.Add(lblCFRegisterDays, 0, 1);
                    tableLayoutPanelLicensingInfo.Controls.Add(lblCFStatus, 1, 1);
                    tableLayoutPanelLicensingInfo.Controls.Add(lblBRRegisterDays, 0, 2);
                    tableLayoutPanelLicensingInfo.Controls.Add(lblBRStatus, 1, 2);
                    tableLayoutPanelLicensingInfo.Controls.Add(lblPMRegisterDays, 0, 3);
                    tableLayoutPanelLicensingInfo.Controls.Add(lblPMStatus, 1, 3);

                }
                else if (intAP == 1 && intBC == 1 && intBR == 1 && intPM == 1)
                {
                    tableLayoutPanelLicensingInfo.Controls.Add(lblAPRegisterDays, 0, 0);
                    tableLayoutPanelLicensingInfo.Controls.Add(lblAPStatus, 1, 0);
                    tableLayoutPanelLicensingInfo.Controls.Add(lblBCRegisterDays, 0, 1);
                    tableLayoutPanelLicensingInfo.Controls.Add(lblBCStatus, 1, 1);
                    tableLayoutPanelLicensingInfo.Controls.Add(lblBRRegisterDays, 0, 2);
                    tableLayoutPanelLicensingInfo.Controls.Add(lblBRStatus, 1, 2);
                    tableLayoutPanelLicensingInfo.Controls.Add(lblPMRegisterDays, 0, 3);
                    tableLayoutPanelLicensingInfo.Controls.Add(lblPMStatus, 1, 3);

                }
                else
                {
                    if (intAP == 1)
                    {
                        tableLayoutPanelLicensingInfo.Controls.Add(lblAPRegisterDays, 0, 0);
                        tableLayoutPanelLicensingInfo.Controls.Add(lblAPStatus, 1, 0);
                    }

                    if (intBC == 1)
                    {
                        if (intAP == 0)
                        {
                            tableLayoutPanelLicensingInfo.Controls.Add(lblBCRegisterDays, 0, 0);
                            tableLayoutPanelLicensingInfo.Controls.Add(lblBCStatus, 1, 0);
                        }
                        else
                        {
                            tableLayoutPanelLicensingInfo.Controls.Add(lblBCRegisterDays, 0, 1);
                            tableLayoutPanelLicensingInfo.Controls.Add(lblBCStatus, 1, 1);
                        }
                    }

                    if (intCF == 1)
                    {
                        if(intAP == 0 && intBC == 0)
                        {
                            tableLayoutPanelLicensingInfo.Controls.Add(lblCFRegisterDays, 0, 0);
                            tableLayoutPanelLicensingInfo.Controls.Add(lblCFStatus, 1, 0);
                        }
                        else if (intAP == 0 && intBC == 1)
                        {
                            tableLayoutPanelLicensingInfo.Controls.Add(lblCFRegisterDays, 0, 1);
                            tableLayoutPanelLicensingInfo.Controls.Add(lblCFStatus, 1, 1);
                        }
                        else if (intAP == 1 && intBC == 0)
                        {
                            tableLayoutPanelLicensingInfo.Controls.Add(lblCFRegisterDays, 0, 1);
                            tableLayoutPanelLicensingInfo.Controls.Add(lblCFStatus, 1, 1);
                        }
                        else if (intAP == 1 && intBC == 1)
                        {
                            tableLayoutPanelLicensingInfo.Controls.Add(lblCFRegisterDays, 0, 2);
                            tableLayoutPanelLicensingInfo.Controls.Add(lblCFStatus, 1, 2);
                        }
                    }

                    if (intBR == 1)
                    {
                        if (intAP == 0 && intBC == 0 && intCF == 0)
                        {
                            tableLayoutPanelLicensingInfo.Controls.Add(lblBRRegisterDays, 0, 0);
                            tableLayoutPanelLicensingInfo.Controls.Add(lblBRStatus, 1, 0);
                        }
                        else if (intAP == 1 && intBC == 1 && intCF == 1)
                        {
                            tableLayoutPanelLicensingInfo.Controls.Add(lblBRRegisterDays, 0, 3);
                            tableLayoutPanelLicensingInfo.Controls.Add(lblBRStatus, 1, 3);
                        }
                        else if (intAP == 1 && intBC == 0 && intCF == 0 || (intAP == 0 && intBC == 1 && intCF == 0 || (intAP == 0 && intBC == 0 && intCF == 1)))
                        {
                            tableLayoutPanelLicensingInfo.Controls.Add(lblBRRegisterDays, 0, 1);
                            tableLayoutPanelLicensingInfo.Controls.Add(lblBRStatus, 1, 1);
                        }
                        else if (intAP == 1 && intBC == 1 && intCF == 0 || ((intAP == 1 && intBC == 0 && intCF == 1)) || (intAP == 0 && intBC == 1 && intCF == 1))
                        {
                            tableLayoutPanelLicensingInfo.Controls.Add(lblBRRegisterDays, 0, 2);
                            tableLayoutPanelLicensingInfo.Controls.Add(lblBRStatus, 1, 2);
                        }
                    }

                    if (intPM == 1)
                    {
                        if (intAP == 0 && intBC == 0 && intCF == 0 && intBR == 0)
                        {
                            tableLayoutPanelLicensingInfo.Controls.Add(lblPMRegisterDays, 0, 0);
                            tableLayoutPanelLicensingInfo.Controls.Add(lblPMStatus, 1, 0);
                        }
                        else if (intAP == 1 && intBC == 1 && intCF == 1 && intBR == 1)
                        {
                            tableLayoutPanelLicensingInfo.Controls.Add(lblPMRegisterDays, 0, 4);
                            tableLayoutPanelLicensingInfo.Controls.Add(lblPMStatus, 1, 4);
                        }
                        else if (intAP == 1 && intBC == 0 && intCF == 0 && intBR == 0 || (intAP == 0 && intBC == 1 && intCF == 0 && intBR == 0 || (intAP == 0 && intBC == 0 && intCF == 1 && intBR == 0) || (intAP == 0 && intBC == 0 && intCF == 0 && intBR == 1)))
                        {
                            tableLayoutPanelLicensingInfo.Controls.Add(lblPMRegisterDays, 0, 1);
                            tableLayoutPanelLicensingInfo.Controls.Add(lblPMStatus, 1, 1);
                        }
                        else if (intAP == 1 && intBC == 1 && intCF == 0 && intBR == 0 || (intAP == 1 && intBC == 0 && intCF == 1 && intBR == 0) || (intAP == 1 && intBC == 0 && intCF == 0 && intBR == 1))
                        {
                            tableLayoutPanelLicensingInfo.Controls.Add(lblPMRegisterDays, 0, 2);
                            tableLayoutPanelLicensingInfo.Controls.Add(lblPMStatus, 1, 2);
                        }
                        else if (intAP == 0 && intBC == 1 && intCF == 1 && intBR == 0 || (intAP == 0 && intBC == 1 && intCF == 0 && intBR == 1) || (intAP == 0 && intBC == 0 && intCF == 1 && intBR == 1))
                        {
                            tableLayoutPanelLicensingInfo.Controls.Add(lblPMRegisterDays, 0, 2);
                            tableLayoutPanelLicensingInfo.Controls.Add(lblPMStatus, 1, 2);
                        }
                        else if (intAP == 1 && intBC == 1 && intCF == 1 && intBR == 0 || (intAP == 0 && intBC == 1 && intCF == 1 && intBR == 1) || (intAP == 1 && intBC == 0 && intCF == 1 && intBR == 1) || (intAP == 1 && intBC == 1 && intCF == 0 && intBR == 1))
                        {
                            tableLayoutPanelLicensingInfo.Controls.Add(lblPMRegisterDays, 0, 3);
                            tableLayoutPanelLicensingInfo.Controls.Add(lblPMStatus, 1, 3);
                        }
                    }
                }
                gboxMessageExpired.Controls.Add(tableLayoutPanelLicensingInfo);
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                clsRegistration = null;
                tableLayoutPanelLicensingInfo = null;
                lblAPRegisterDays = null;
                lblAPStatus = null;
                lblBCRegisterDays = null;
                lblBCStatus = null;
                lblBRRegisterDays = null;
                lblBRStatus = null;
                lblPMRegisterDays = null;
                lblPMStatus = null;
            }
        }//end of CreateLicenceInfoTable
        private void frmDisplayMessage_Load(object sender, System.EventArgs e)
        {
            CWPluginManager CWPluginList = null;
            clsRegistration ClsRegistrationRegistration = null;
            int intAPStatus = 0;
            int intWidth = 0;
            int intHeight = 0;
            int intPositionX = 0;
            int intPositionY = 0;
            int intAP = 0;
            int intBC = 0;
            int intBR = 0;
            int intPM = 0;
            int intCF = 0;
            const short INT_AP = 0;
            const short INT_BC = 1;
            const short INT_BR = 2;
            const short INT_PM = 3;

            try
            {
                CWPluginList = new CWPluginManager();
                ClsRegistrationRegistration = new clsRegistration();

                //check if any plugin exists
                if (CWPluginList.AddinCount() > 0)
                {
                    //if Access Patrol dll exist and ap not registered
                    if (CWPluginList.CheckAPPluggin() == 1 && ClsRegistrationRegistration.CheckPermanentRegistration(INT_AP) == false)
                    {
                        if (ClsRegistrationRegistration.CheckSolutionInRegistry(INT_AP) == true)
                        {
                            intAP = 1;
                            intAPStatus++;
                        }
                    }
                    else
                    {
                        clsLogToFile.WriteFile("DEBUG: Not registered.", clsLogToFile.LOGTYPE.bcLogInfo, true);
                    }

                    //if BrowseControl dll exist and BrowseControl not registered
                    if (CWPluginList.CheckBCPluggin() == 1 && ClsRegistrationRegistration.CheckPermanentRegistration(INT_BC) == false)
                    {
                        if (ClsRegistrationRegistration.CheckSolutionInRegistry(INT_BC) == true)
                        {
                            intBC = 1;
                            intAPStatus++;
                        }
                    }
                    else
                    {
                        clsLogToFile.WriteFile("DEBUG: Not registered.", clsLogToFile.LOGTYPE.bcLogInfo, true);
                    }

                    //if the subscription has ended don't display
                    if (CWPluginList.CheckBCPluggin() == 1)
                    {
                        if (ClsRegistrationRegistration.CheckSolutionInRegistry(INT_BC) == true && ClsRegistrationRegistration.ContentSubscriptionExist() == true)
                        {
                            intCF = 1;//subscription exist
                            intAPStatus++;
                        }
                    }
                    else
                    {
                        clsLogToFile.WriteFile("DEBUG: Not registered.", clsLogToFile.LOGTYPE.bcLogInfo, true);
                    }

                    //if BrowseReporter dll exist and BrowseReporter not registered
                    if (CWPluginList.CheckBRPluggin() == 1 && ClsRegistrationRegistration.CheckPermanentRegistration(INT_BR) == false)
                    {
                        if (ClsRegistrationRegistration.CheckSolutionInRegistry(INT_BR) == true)
                        {
                            intBR = 1;
                            intAPStatus++;
                        }
                    }
                    else
                    {
                        clsLogToFile.WriteFile("DEBUG: Not registered.", clsLogToFile.LOGTYPE.bcLogInfo, true);
                    }

                    //if PowerManager dll exist and powermanager not registered
                    if (CWPluginList.CheckPMPluggin() == 1 && ClsRegistrationRegistration.CheckPermanentRegistration(INT_PM) == false)
                    {
                        if (ClsRegistrationRegistration.CheckSolutionInRegistry(INT_PM) == true)
                        {
                            intPM = 1;
                            intAPStatus++;
                        }
                    }
                    else
                    {
                        clsLogToFile.WriteFile("DEBUG: Not registered.", clsLogToFile.LOGTYPE.bcLogInfo, true);
                    }
                    CreateLicenceInfoTable(intAPStatus, intAP, intBC, intBR, intPM, intCF);//preload the licensing info panel
                    switch (intAPStatus)
                    {
                        case 1:
                            this.Size = new System.Drawing.Size(642, 242);
                            lblContactInfo1.Location = new Point(10, 59);
                            lnkContactUs.Location = new Point(422, 59);
                            lblContactInfo2.Location = new Point(10, 87);
                            gboxline.Location = new Point(9, 44);
                            gboxMessageExpired.Size = new System.Drawing.Size(624, 118);
                            btnOK.Location = new Point(555, 186);
                            intWidth = Screen.PrimaryScreen.Bounds.Width;
                            intHeight = Screen.PrimaryScreen.Bounds.Height;
                            intPositionX = intWidth - this.Width;
                            intPositionY = intHeight - this.Height;
                            this.Location = new Point(intPositionX / 2, intPositionY / 2);
                            break;
                        case 2:
                            this.Size = new System.Drawing.Size(642, 271);
                            lblContactInfo1.Location = new Point(10, 88);
                            lnkContactUs.Location = new Point(422, 88);
                            lblContactInfo2.Location = new Point(10, 116);
                            gboxline.Location = new Point(9, 73);
                            gboxMessageExpired.Size = new System.Drawing.Size(624, 146);
                            btnOK.Location = new Point(555, 214);
                            intWidth = Screen.PrimaryScreen.Bounds.Width;
                            intHeight = Screen.PrimaryScreen.Bounds.Height;
                            intPositionX = intWidth - this.Width;
                            intPositionY = intHeight - this.Height;
                            this.Location = new Point(intPositionX / 2, intPositionY / 2);
                            break;
                        case 3:
                            this.Size = new System.Drawing.Size(642, 295);
                            lblContactInfo1.Location = new Point(10, 115);
                            lnkContactUs.Location = new Point(422, 115);
                            lblContactInfo2.Location = new Point(10, 143);
                            gboxline.Location = new Point(9, 98);
                            gboxMessageExpired.Size = new System.Drawing.Size(624, 173);
                            btnOK.Location = new Point(555, 241);
                            intWidth = Screen.PrimaryScreen.Bounds.Width;
                            intHeight = Screen.PrimaryScreen.Bounds.Height;
                            intPositionX = intWidth - this.Width;
                            intPositionY = intHeight - this.Height;
                            this.Location = new Point(intPositionX / 2, intPositionY / 2);
                            break;
                        case 5:
                            this.Size = new System.Drawing.Size(642, 351);
                            lblContactInfo1.Location = new Point(10, 164);
                            lnkContactUs.Location = new Point(422, 164);
                            lblContactInfo2.Location = new Point(10, 192);
                            gboxline.Location = new Point(9, 149);
                            gboxMessageExpired.Size = new System.Drawing.Size(624, 223);
                            btnOK.Location = new Point(555, 293);
                            intWidth = Screen.PrimaryScreen.Bounds.Width;
                            intHeight = Screen.PrimaryScreen.Bounds.Height;
                            intPositionX = intWidth - this.Width;
                            intPositionY = intHeight - this.Height;
                            this.Location = new Point(intPositionX / 2, intPositionY / 2);
                            break;
                    }
                }
                else
                    this.Close();
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                CWPluginList = null;
                ClsRegistrationRegistration = null;
            }
        } //end frmDisplayMessage_Load

        private void btnOK_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        } //end of btnOK_Click method
        private void lnkContactUs_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                lnkContactUs.LinkVisited = true;
                System.Diagnostics.Process.Start("http://www.vendor.example/contact/");
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        } //end of lnkContactUs_LinkClicked method
    }

}
