using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace BelreRix
{
	public partial class frmAbout : System.Windows.Forms.Form
	{

		//Form overrides dispose to clean up the component list.
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

        // Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;

        private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BelreRix.frmAbout));
            this.LinkURL = new System.Windows.Forms.LinkLabel();
            this.TabAbout = new CSharpCustomTabControl.CustomTabControl();
            this.tabAbt = new System.Windows.Forms.TabPage();
            this.PbLogin = new System.Windows.Forms.PictureBox();
            this.txtNol = new System.Windows.Forms.TextBox();
            this.txtregdto = new System.Windows.Forms.TextBox();
            this.lbllicences = new System.Windows.Forms.Label();
            this.lblOrg = new System.Windows.Forms.Label();
            this.GroupBox1 = new System.Windows.Forms.GroupBox();
            this.Linksupport = new System.Windows.Forms.LinkLabel();
            this.lbCopy = new System.Windows.Forms.Label();
            this.lblbuild = new System.Windows.Forms.Label();
            this.lblBCver = new System.Windows.Forms.Label();
            this.tabReg = new System.Windows.Forms.TabPage();
            this.txtAddress2 = new System.Windows.Forms.TextBox();
            this.lblAsia = new System.Windows.Forms.Label();
            this.txtAddress1 = new System.Windows.Forms.TextBox();
            this.txtNAAddress = new System.Windows.Forms.TextBox();
            this.LinkSpt = new System.Windows.Forms.LinkLabel();
            this.LinkInfo = new System.Windows.Forms.LinkLabel();
            this.lblNA = new System.Windows.Forms.Label();
            this.lblEurope = new System.Windows.Forms.Label();
            this.lbltitle = new System.Windows.Forms.Label();
            this.tabLicense = new System.Windows.Forms.TabPage();
            this.txtLicense = new System.Windows.Forms.TextBox();
            this.txtCredit = new System.Windows.Forms.TextBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.linkReg = new System.Windows.Forms.LinkLabel();
            this.ToolTipURL = new System.Windows.Forms.ToolTip(this.components);
            this.TabAbout.SuspendLayout();
            this.tabAbt.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PbLogin)).BeginInit();
            this.tabReg.SuspendLayout();
            this.tabLicense.SuspendLayout();
            this.SuspendLayout();
            // 
            // LinkURL
            // 
            this.LinkURL.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.LinkURL.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LinkURL.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.LinkURL.LinkColor = System.Drawing.SystemColors.Highlight;
            this.LinkURL.Location = new System.Drawing.Point(170, 132);
            this.LinkURL.Name = "LinkURL";
            this.LinkURL.Size = new System.Drawing.Size(200, 13);
            this.LinkURL.TabIndex = 9;
            this.LinkURL.TabStop = true;
            this.LinkURL.Text = "www.vendor.example";
            this.LinkURL.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.LinkURL.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkURL_LinkClicked);
            this.LinkURL.MouseHover += new System.EventHandler(this.LinkURL_MouseHover);
            // 
            // TabAbout
            // 
            this.TabAbout.Controls.Add(this.tabAbt);
            this.TabAbout.Controls.Add(this.tabReg);
            this.TabAbout.Controls.Add(this.tabLicense);
            this.TabAbout.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TabAbout.ItemSize = new System.Drawing.Size(0, 16);
            this.TabAbout.Location = new System.Drawing.Point(7, 4);
            this.TabAbout.Margin = new System.Windows.Forms.Padding(0);
            this.TabAbout.Name = "TabAbout";
            this.TabAbout.Padding = new System.Drawing.Point(14, 0);
            this.TabAbout.SelectedIndex = 0;
            this.TabAbout.ShowToolTips = true;
            this.TabAbout.Size = new System.Drawing.Size(408, 264);
            this.TabAbout.TabIndex = 45;
            // 
            // tabAbt
            // 
            this.tabAbt.BackColor = System.Drawing.Color.Transparent;
            this.tabAbt.Controls.Add(this.PbLogin);
            this.tabAbt.Controls.Add(this.txtNol);
            this.tabAbt.Controls.Add(this.txtregdto);
            this.tabAbt.Controls.Add(this.lbllicences);
            this.tabAbt.Controls.Add(this.lblOrg);
            this.tabAbt.Controls.Add(this.GroupBox1);
            this.tabAbt.Controls.Add(this.LinkURL);
            this.tabAbt.Controls.Add(this.Linksupport);
            this.tabAbt.Controls.Add(this.lbCopy);
            this.tabAbt.Controls.Add(this.lblbuild);
            this.tabAbt.Controls.Add(this.lblBCver);
            this.tabAbt.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabAbt.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tabAbt.Location = new System.Drawing.Point(4, 20);
            this.tabAbt.Name = "tabAbt";
            this.tabAbt.Size = new System.Drawing.Size(400, 240);
            this.tabAbt.TabIndex = 0;
            this.tabAbt.Text = " About";
            this.tabAbt.UseVisualStyleBackColor = true;
            // 
            // PbLogin
            // 
            this.PbLogin.Image = global::BelreRix.Properties.Resources.cw64_Shadow;
            this.PbLogin.Location = new System.Drawing.Point(27, 25);
            this.PbLogin.Name = "PbLogin";
            this.PbLogin.Size = new System.Drawing.Size(88, 66);
            this.PbLogin.TabIndex = 16;
            this.PbLogin.TabStop = false;
            // 
            // txtNol
            // 
            this.txtNol.BackColor = System.Drawing.Color.White;
            this.txtNol.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtNol.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNol.ForeColor = System.Drawing.Color.DarkGreen;
            this.txtNol.Location = new System.Drawing.Point(130, 196);
            this.txtNol.MaxLength = 10;
            this.txtNol.Name = "txtNol";
            this.txtNol.ReadOnly = true;
            this.txtNol.Size = new System.Drawing.Size(96, 13);
            this.txtNol.TabIndex = 15;
            this.txtNol.TabStop = false;
            this.txtNol.Visible = false;
            // 
            // txtregdto
            // 
            this.txtregdto.BackColor = System.Drawing.Color.White;
            this.txtregdto.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtregdto.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtregdto.ForeColor = System.Drawing.Color.DarkGreen;
            this.txtregdto.Location = new System.Drawing.Point(159, 180);
            this.txtregdto.MaxLength = 50;
            this.txtregdto.Name = "txtregdto";
            this.txtregdto.ReadOnly = true;
            this.txtregdto.Size = new System.Drawing.Size(230, 13);
            this.txtregdto.TabIndex = 14;
            this.txtregdto.TabStop = false;
            this.txtregdto.Visible = false;
            // 
            // lbllicences
            // 
            this.lbllicences.BackColor = System.Drawing.Color.White;
            this.lbllicences.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbllicences.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.lbllicences.ForeColor = System.Drawing.Color.DarkGreen;
            this.lbllicences.Location = new System.Drawing.Point(25, 196);
            this.lbllicences.Name = "lbllicences";
            this.lbllicences.Size = new System.Drawing.Size(104, 16);
            this.lbllicences.TabIndex = 13;
            this.lbllicences.Text = "Number of licences:";
            this.lbllicences.Visible = false;
            // 
            // lblOrg
            // 
            this.lblOrg.BackColor = System.Drawing.Color.White;
            this.lblOrg.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblOrg.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.lblOrg.ForeColor = System.Drawing.Color.DarkGreen;
            this.lblOrg.Location = new System.Drawing.Point(24, 180);
            this.lblOrg.Name = "lblOrg";
            this.lblOrg.Size = new System.Drawing.Size(176, 16);
            this.lblOrg.TabIndex = 12;
            this.lblOrg.Text = "This copy is registered to:";
            this.lblOrg.Visible = false;
            // 
            // GroupBox1
            // 
            this.GroupBox1.Location = new System.Drawing.Point(24, 164);
            this.GroupBox1.Name = "GroupBox1";
            this.GroupBox1.Size = new System.Drawing.Size(352, 4);
            this.GroupBox1.TabIndex = 11;
            this.GroupBox1.TabStop = false;
            this.GroupBox1.Visible = false;
            // 
            // Linksupport
            // 
            this.Linksupport.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.Linksupport.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Linksupport.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.Linksupport.LinkColor = System.Drawing.SystemColors.Highlight;
            this.Linksupport.Location = new System.Drawing.Point(170, 116);
            this.Linksupport.Name = "Linksupport";
            this.Linksupport.Size = new System.Drawing.Size(200, 13);
            this.Linksupport.TabIndex = 8;
            this.Linksupport.TabStop = true;
            this.Linksupport.Text = "info@vendor.example";
            this.Linksupport.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.Linksupport.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Linksupport_LinkClicked);
            this.Linksupport.MouseHover += new System.EventHandler(this.Linksupport_MouseHover);
            // 
            // lbCopy
            // 
            this.lbCopy.BackColor = System.Drawing.Color.White;
            this.lbCopy.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbCopy.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbCopy.Location = new System.Drawing.Point(170, 67);
            this.lbCopy.Name = "lbCopy";
            this.lbCopy.Size = new System.Drawing.Size(200, 17);
            this.lbCopy.TabIndex = 3;
            this.lbCopy.Text = "Copyright © BelreRix 2017";
            this.lbCopy.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblbuild
            // 
            this.lblbuild.BackColor = System.Drawing.Color.White;
            this.lblbuild.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblbuild.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.lblbuild.Location = new System.Drawing.Point(170, 51);
            this.lblbuild.Name = "lblbuild";
            this.lblbuild.Size = new System.Drawing.Size(200, 17);
            this.lblbuild.TabIndex = 2;
            this.lblbuild.Text = "(Build)";
            this.lblbuild.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblBCver
            // 
            this.lblBCver.BackColor = System.Drawing.Color.White;
            this.lblBCver.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblBCver.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBCver.Location = new System.Drawing.Point(170, 28);
            this.lblBCver.Name = "lblBCver";
            this.lblBCver.Size = new System.Drawing.Size(200, 24);
            this.lblBCver.TabIndex = 1;
            this.lblBCver.Text = "BelreRix";
            this.lblBCver.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // tabReg
            // 
            this.tabReg.BackColor = System.Drawing.Color.Transparent;
            this.tabReg.Controls.Add(this.txtAddress2);
            this.tabReg.Controls.Add(this.lblAsia);
            this.tabReg.Controls.Add(this.txtAddress1);
            this.tabReg.Controls.Add(this.txtNAAddress);
            this.tabReg.Controls.Add(this.LinkSpt);
            this.tabReg.Controls.Add(this.LinkInfo);
            this.tabReg.Controls.Add(this.lblNA);
            this.tabReg.Controls.Add(this.lblEurope);
            this.tabReg.Controls.Add(this.lbltitle);
            this.tabReg.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabReg.Location = new System.Drawing.Point(4, 20);
            this.tabReg.Name = "tabReg";
            this.tabReg.Size = new System.Drawing.Size(192, 76);
            this.tabReg.TabIndex = 1;
            this.tabReg.Text = "Contact Us";
            this.tabReg.UseVisualStyleBackColor = true;
            this.tabReg.Visible = false;
            // 
            // txtAddress2
            // 
            this.txtAddress2.BackColor = System.Drawing.Color.White;
            this.txtAddress2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtAddress2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.txtAddress2.ForeColor = System.Drawing.Color.Black;
            this.txtAddress2.Location = new System.Drawing.Point(276, 80);
            this.txtAddress2.MaxLength = 250;
            this.txtAddress2.Multiline = true;
            this.txtAddress2.Name = "txtAddress2";
            this.txtAddress2.ReadOnly = true;
            this.txtAddress2.Size = new System.Drawing.Size(122, 99);
            this.txtAddress2.TabIndex = 18;
            this.txtAddress2.TabStop = false;
            this.txtAddress2.Text = "Dorvavik Solutions\r\n\'Sample House\', Tech Park,\r\nSample Area,\r\nSample City, Sample State,\r\nIndia - 000000\r" +
    "\nTel:  +91-000-5550100\r\nFax: +91-000-5550101";
            // 
            // lblAsia
            // 
            this.lblAsia.BackColor = System.Drawing.Color.White;
            this.lblAsia.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblAsia.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAsia.ForeColor = System.Drawing.Color.Crimson;
            this.lblAsia.Location = new System.Drawing.Point(268, 56);
            this.lblAsia.Name = "lblAsia";
            this.lblAsia.Size = new System.Drawing.Size(121, 16);
            this.lblAsia.TabIndex = 17;
            this.lblAsia.Text = "Asia";
            this.lblAsia.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // txtAddress1
            // 
            this.txtAddress1.BackColor = System.Drawing.Color.White;
            this.txtAddress1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtAddress1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.txtAddress1.ForeColor = System.Drawing.Color.Black;
            this.txtAddress1.Location = new System.Drawing.Point(139, 80);
            this.txtAddress1.MaxLength = 250;
            this.txtAddress1.Multiline = true;
            this.txtAddress1.Name = "txtAddress1";
            this.txtAddress1.ReadOnly = true;
            this.txtAddress1.Size = new System.Drawing.Size(127, 111);
            this.txtAddress1.TabIndex = 16;
            this.txtAddress1.TabStop = false;
            this.txtAddress1.Text = "Norlatro Limited\r\nBelrerix EMEA Distributor\r\nSample House\r\n1 Example Road\r" +
    "\nSampleton\r\nAB1 2CD\r\nTel: +44-100-555-0102\r\ninfo@vendor.example";
            // 
            // txtNAAddress
            // 
            this.txtNAAddress.BackColor = System.Drawing.Color.White;
            this.txtNAAddress.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtNAAddress.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.txtNAAddress.ForeColor = System.Drawing.Color.Black;
            this.txtNAAddress.Location = new System.Drawing.Point(7, 80);
            this.txtNAAddress.Margin = new System.Windows.Forms.Padding(0);
            this.txtNAAddress.MaxLength = 250;
            this.txtNAAddress.Multiline = true;
            this.txtNAAddress.Name = "txtNAAddress";
            this.txtNAAddress.ReadOnly = true;
            this.txtNAAddress.Size = new System.Drawing.Size(122, 99);
            this.txtNAAddress.TabIndex = 15;
            this.txtNAAddress.TabStop = false;
            this.txtNAAddress.Text = "BelreRix\r\n100, Example Ave #1, Sampleville,\r\nNY 00000-0000,\r\nUSA\r\nTel:  " +
    "555-010-0102\r\nFax: 555-010-0101\r\n";
            // 
            // LinkSpt
            // 
            this.LinkSpt.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.LinkSpt.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LinkSpt.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.LinkSpt.LinkColor = System.Drawing.SystemColors.Highlight;
            this.LinkSpt.Location = new System.Drawing.Point(136, 210);
            this.LinkSpt.Name = "LinkSpt";
            this.LinkSpt.Size = new System.Drawing.Size(130, 16);
            this.LinkSpt.TabIndex = 13;
            this.LinkSpt.TabStop = true;
            this.LinkSpt.Text = "support@vendor-intl.example";
            this.LinkSpt.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.LinkSpt.Visible = false;
            this.LinkSpt.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkSpt_LinkClicked);
            // 
            // LinkInfo
            // 
            this.LinkInfo.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.LinkInfo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LinkInfo.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.LinkInfo.LinkColor = System.Drawing.SystemColors.Highlight;
            this.LinkInfo.Location = new System.Drawing.Point(134, 194);
            this.LinkInfo.Name = "LinkInfo";
            this.LinkInfo.Size = new System.Drawing.Size(130, 16);
            this.LinkInfo.TabIndex = 12;
            this.LinkInfo.TabStop = true;
            this.LinkInfo.Text = "info@vendor.example";
            this.LinkInfo.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.LinkInfo.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkInfo_LinkClicked);
            // 
            // lblNA
            // 
            this.lblNA.BackColor = System.Drawing.Color.White;
            this.lblNA.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblNA.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNA.ForeColor = System.Drawing.Color.Crimson;
            this.lblNA.Location = new System.Drawing.Point(10, 56);
            this.lblNA.Name = "lblNA";
            this.lblNA.Size = new System.Drawing.Size(121, 16);
            this.lblNA.TabIndex = 10;
            this.lblNA.Text = "North America";
            // 
            // lblEurope
            // 
            this.lblEurope.BackColor = System.Drawing.Color.White;
            this.lblEurope.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblEurope.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEurope.ForeColor = System.Drawing.Color.Crimson;
            this.lblEurope.Location = new System.Drawing.Point(141, 56);
            this.lblEurope.Name = "lblEurope";
            this.lblEurope.Size = new System.Drawing.Size(121, 16);
            this.lblEurope.TabIndex = 8;
            this.lblEurope.Text = "Europe/International";
            this.lblEurope.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lbltitle
            // 
            this.lbltitle.BackColor = System.Drawing.Color.White;
            this.lbltitle.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbltitle.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbltitle.Location = new System.Drawing.Point(70, 24);
            this.lbltitle.Name = "lbltitle";
            this.lbltitle.Size = new System.Drawing.Size(261, 16);
            this.lbltitle.TabIndex = 7;
            this.lbltitle.Text = "For Registration, Ordering and Support ";
            // 
            // tabLicense
            // 
            this.tabLicense.BackColor = System.Drawing.Color.Transparent;
            this.tabLicense.Controls.Add(this.txtLicense);
            this.tabLicense.Location = new System.Drawing.Point(4, 20);
            this.tabLicense.Name = "tabLicense";
            this.tabLicense.Padding = new System.Windows.Forms.Padding(2);
            this.tabLicense.Size = new System.Drawing.Size(400, 240);
            this.tabLicense.TabIndex = 2;
            this.tabLicense.Text = "License";
            this.tabLicense.UseVisualStyleBackColor = true;
            this.tabLicense.Visible = false;
            // 
            // txtLicense
            // 
            this.txtLicense.BackColor = System.Drawing.Color.White;
            this.txtLicense.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLicense.Location = new System.Drawing.Point(5, 7);
            this.txtLicense.Margin = new System.Windows.Forms.Padding(2);
            this.txtLicense.Multiline = true;
            this.txtLicense.Name = "txtLicense";
            this.txtLicense.ReadOnly = true;
            this.txtLicense.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtLicense.Size = new System.Drawing.Size(390, 225);
            this.txtLicense.TabIndex = 0;
            this.txtLicense.TabStop = false;
            this.txtLicense.Text = resources.GetString("txtLicense.Text");
            // 
            // txtCredit
            // 
            this.txtCredit.Location = new System.Drawing.Point(435, -149);
            this.txtCredit.BackColor = System.Drawing.Color.Black;
            this.txtCredit.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCredit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCredit.ForeColor = System.Drawing.Color.Gold;
            this.txtCredit.Multiline = true;
            this.txtCredit.Name = "txtCredit";
            this.txtCredit.ReadOnly = true;
            this.txtCredit.Size = new System.Drawing.Size(428, 756);
            this.txtCredit.TabIndex = 53;
            this.txtCredit.TabStop = false;
            this.txtCredit.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(341, 271);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 21);
            this.btnOk.TabIndex = 46;
            this.btnOk.Text = "&OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // linkReg
            // 
            this.linkReg.AutoSize = true;
            this.linkReg.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkReg.LinkColor = System.Drawing.SystemColors.Highlight;
            this.linkReg.Location = new System.Drawing.Point(4, 278);
            this.linkReg.Name = "linkReg";
            this.linkReg.Size = new System.Drawing.Size(110, 13);
            this.linkReg.TabIndex = 47;
            this.linkReg.TabStop = true;
            this.linkReg.Text = "Click Here to Register";
            this.linkReg.Visible = false;
            this.linkReg.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkReg_LinkClicked);
            // 
            // frmAbout
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(422, 297);
            this.Controls.Add(this.linkReg);
            this.Controls.Add(this.txtCredit);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.TabAbout);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAbout";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "About";
            this.TabAbout.ResumeLayout(false);
            this.tabAbt.ResumeLayout(false);
            this.tabAbt.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PbLogin)).EndInit();
            this.tabReg.ResumeLayout(false);
            this.tabReg.PerformLayout();
            this.tabLicense.ResumeLayout(false);
            this.tabLicense.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        internal CSharpCustomTabControl.CustomTabControl TabAbout;
        internal System.Windows.Forms.TabPage tabAbt;
        private System.Windows.Forms.PictureBox PbLogin;
        internal System.Windows.Forms.TextBox txtNol;
        internal System.Windows.Forms.TextBox txtregdto;
        internal System.Windows.Forms.Label lbllicences;
        internal System.Windows.Forms.Label lblOrg;
        internal System.Windows.Forms.GroupBox GroupBox1;
        internal System.Windows.Forms.LinkLabel LinkURL;
        internal System.Windows.Forms.LinkLabel Linksupport;

        internal System.Windows.Forms.Label lbCopy;
        internal System.Windows.Forms.Label lblbuild;
        internal System.Windows.Forms.Label lblBCver;
        internal System.Windows.Forms.TabPage tabReg;
        internal System.Windows.Forms.TextBox txtAddress1;
        internal System.Windows.Forms.TextBox txtNAAddress;
        internal System.Windows.Forms.LinkLabel LinkSpt;
        internal System.Windows.Forms.LinkLabel LinkInfo;

        internal System.Windows.Forms.Label lblNA;
        internal System.Windows.Forms.Label lblEurope;
        internal System.Windows.Forms.Label lbltitle;
        internal System.Windows.Forms.TabPage tabLicense;
        internal System.Windows.Forms.TextBox txtLicense;
        internal System.Windows.Forms.TextBox txtCredit;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.LinkLabel linkReg;
        private System.Windows.Forms.ToolTip ToolTipURL;
        internal System.Windows.Forms.TextBox txtAddress2;
        internal System.Windows.Forms.Label lblAsia;
    }
}
