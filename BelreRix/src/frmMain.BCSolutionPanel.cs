/*
 * Builds a collapsible side panel for the main form. The panel has a header row (an icon, a bold
 * title menu and an up/down picture) stacked above a vertical menu strip of filter and settings
 * commands. BCSolutionPanel creates the whole control tree fresh on each call, wires every menu
 * item to the form's shared mnu_Click handler and the header parts to mnuBC_Click, and returns the
 * outer FlowLayoutPanel for the caller to place. It reads ilsTempPanel, so that image list has to
 * be filled before the call. Any exception during construction is logged through clsLogToFile, and
 * the method still returns whatever flpBC holds at that moment.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Threading;
using System.ServiceProcess;
using System.Security.Principal;
using System.Management;
using System.Runtime.Remoting;

using System.Xml.Serialization;
using System.Resources;
using System.Text.RegularExpressions;
using System.Security;
using System.Data.SqlClient;
using System.DirectoryServices;
using System.Linq;
using FirebirdSql.Data.FirebirdClient;
using Microsoft.VisualBasic;


namespace BelreRix
{
	public partial class frmMain : System.Windows.Forms.Form
	{
		/// <summary>
		/// Shared image list for this panel. The menu strip resolves each item's ImageIndex against
		/// it, and its image at index 0 becomes the up/down picture in the header. If it is null
		/// when BCSolutionPanel runs, reading Images throws, and the catch block logs the error.
		/// </summary>
		internal System.Windows.Forms.ImageList ilsTempPanel;
		
		/// <summary>
		/// Returns a newly built panel on every call, with new event subscriptions each time.
		/// Calling it twice gives two independent panels whose items all feed the same handlers on
		/// this form.
		/// </summary>
		public System.Windows.Forms.FlowLayoutPanel BCSolutionPanel()
		{
			System.Windows.Forms.FlowLayoutPanel flpBC = default(System.Windows.Forms.FlowLayoutPanel);
			System.Windows.Forms.ToolStripMenuItem mnuInternet7 = default(System.Windows.Forms.ToolStripMenuItem);
			System.Windows.Forms.ToolStripMenuItem mnuInternetScheduler6 = default(System.Windows.Forms.ToolStripMenuItem);
			System.Windows.Forms.ToolStripMenuItem mnuTimer23 = default(System.Windows.Forms.ToolStripMenuItem);
			System.Windows.Forms.ToolStripMenuItem mnuQuota = default(System.Windows.Forms.ToolStripMenuItem);
			System.Windows.Forms.ToolStripMenuItem mnuON = default(System.Windows.Forms.ToolStripMenuItem);
			System.Windows.Forms.ToolStripMenuItem mnuOFF = default(System.Windows.Forms.ToolStripMenuItem);
			
			try
			{
				flpBC = new System.Windows.Forms.FlowLayoutPanel();
				mnuInternet7 = new System.Windows.Forms.ToolStripMenuItem();
				mnuInternetScheduler6 = new System.Windows.Forms.ToolStripMenuItem();
				mnuTimer23 = new System.Windows.Forms.ToolStripMenuItem();
				mnuQuota = new System.Windows.Forms.ToolStripMenuItem();

				mnuON = new System.Windows.Forms.ToolStripMenuItem();
				mnuOFF = new System.Windows.Forms.ToolStripMenuItem();

				// Despite the variable name, this is a plain MenuStrip hosted inside the inner
				// panel, not a ContextMenuStrip. Its Name is "mnuItemStripBC", which differs from
				// the variable, so any lookup by Name has to use that string.
				// VerticalStackWithOverflow lays the items out top to bottom.
				System.Windows.Forms.MenuStrip mnuContextStripBC = new System.Windows.Forms.MenuStrip();
				mnuContextStripBC.Name = "mnuItemStripBC";
				mnuContextStripBC.LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;
				// Tahoma 8.25 pt regular with GDI charset 0. The same font is created anew for
				// every item below rather than shared.
				mnuContextStripBC.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Convert.ToByte(0));
				mnuContextStripBC.BackColor = System.Drawing.Color.Transparent;
				// A disabled strip greys out every item and suppresses their clicks. Nothing in
				// this method enables it again, so that is left to other code on the form.
				mnuContextStripBC.Enabled = false;
				// Each ImageIndex set below (for example 26, 28 or 29) is a position in
				// ilsTempPanel. An index past the end of that list shows no image.
				mnuContextStripBC.ImageList = ilsTempPanel;


				//-----------------------------------
				//mnuInternet
				//-----------------------------------
				mnuInternet7.Text = "Internet";
				// Every item here shares mnu_Click, so inside that handler the sender itself, such
				// as its Name, is what tells the items apart. These Name strings drop the digit
				// suffixes used in the local variable names, so the handler sees "mnuInternet",
				// not "mnuInternet7".
				mnuInternet7.Name = "mnuInternet";
				mnuInternet7.TextAlign = ContentAlignment.MiddleLeft;
				mnuInternet7.ImageIndex = 26;
				mnuInternet7.ImageAlign = ContentAlignment.MiddleLeft;
				mnuInternet7.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Convert.ToByte(0));
				// The Internet parent item also subscribes to mnu_Click. Clicking it therefore
				// raises the handler as well as opening its ON/OFF drop-down.
				mnuInternet7.Click += new System.EventHandler(this.mnu_Click);
				mnuContextStripBC.Items.Add(mnuInternet7);
				// mnuInternet7 was created a few lines above and has no children yet, so this
				// check always passes. ON and OFF are added on every call.
				if (mnuInternet7.DropDownItems.Count < 1)
				{
					mnuON.Text = "ON";
					mnuON.Name = "mnuON";
					mnuON.TextAlign = ContentAlignment.MiddleLeft;
					mnuON.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Convert.ToByte(0));
					mnuON.Click += new System.EventHandler(this.mnu_Click);
					// ON and OFF are children of the Internet item, not top-level strip items.
					// Both use mnu_Click, and they are told apart by the Names "mnuON" and
					// "mnuOFF".
					mnuInternet7.DropDownItems.Add(mnuON);

					mnuOFF.Text = "OFF";
					mnuOFF.Name = "mnuOFF";
					mnuOFF.TextAlign = ContentAlignment.MiddleLeft;
					mnuOFF.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Convert.ToByte(0));
					mnuOFF.Click += new System.EventHandler(this.mnu_Click);
					mnuInternet7.DropDownItems.Add(mnuOFF);
				}

				//-----------------------------------
				//mnuInternetScheduler
				//-----------------------------------
				mnuInternetScheduler6.Text = "Internet Scheduler";
				mnuInternetScheduler6.Name = "mnuInternetScheduler";
				mnuInternetScheduler6.TextAlign = ContentAlignment.MiddleLeft;
				mnuInternetScheduler6.ImageIndex = 28;
				mnuInternetScheduler6.ImageAlign = ContentAlignment.MiddleLeft;
				mnuInternetScheduler6.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Convert.ToByte(0));
				mnuInternetScheduler6.Click += new System.EventHandler(this.mnu_Click);
				// The order of the Items.Add calls sets the vertical order of items in the strip.
				// Moving an Add call moves the item.
				mnuContextStripBC.Items.Add(mnuInternetScheduler6);

				//-----------------------------------
				//Timer
				//-----------------------------------
				mnuTimer23.Text = "Timer";
				mnuTimer23.Name = "mnuTimer";
				mnuTimer23.TextAlign = ContentAlignment.MiddleLeft;
				mnuTimer23.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Convert.ToByte(0));
				mnuTimer23.ImageIndex = 29;
				mnuTimer23.ImageAlign = ContentAlignment.MiddleLeft;
				mnuTimer23.Click += new System.EventHandler(this.mnu_Click);
				mnuContextStripBC.Items.Add(mnuTimer23);

				//-----------------------------------
				//mnuQuotaRestrictions
				//-----------------------------------
				mnuQuota.Text = "Internet Quota Limit";
				mnuQuota.Name = "mnuQuota";
				mnuQuota.TextAlign = ContentAlignment.MiddleLeft;
				mnuQuota.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Convert.ToByte(0));
				mnuQuota.ImageIndex = 25;
				mnuQuota.ImageAlign = ContentAlignment.MiddleLeft;
				mnuQuota.Click += new System.EventHandler(this.mnu_Click);
				mnuContextStripBC.Items.Add(mnuQuota);
				// Separators split the strip into groups. In order: Internet, Internet Scheduler,
				// Timer, Quota | URL Filter, Category Filtering, HTTPS | Download Filter, Bypass
				// Application | Display Warning Message | App Blocker, App Blocker Scheduler |
				// Port Filter | Copy Group Settings | Apply and Clear Internet Settings | Client
				// Settings | Mode | Help. The separators have no Name and no click handler.
				mnuContextStripBC.Items.Add(new ToolStripSeparator());

				//-----------------------------------
				//mnuURLFilter
				//-----------------------------------
				System.Windows.Forms.ToolStripMenuItem mnuURLFilter = new System.Windows.Forms.ToolStripMenuItem();
				mnuURLFilter.Text = "URL Filter";
				mnuURLFilter.Name = "mnuURLFilter";
				mnuURLFilter.TextAlign = ContentAlignment.MiddleLeft;
				mnuURLFilter.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Convert.ToByte(0));
				mnuURLFilter.ImageIndex = 30;
				mnuURLFilter.ImageAlign = ContentAlignment.MiddleLeft;
				mnuURLFilter.Click += new System.EventHandler(this.mnu_Click);
				mnuContextStripBC.Items.Add(mnuURLFilter);

				//-----------------------------------
				//mnuCategoryFilter
				//-----------------------------------
				System.Windows.Forms.ToolStripMenuItem mnuCategoryFilter = new System.Windows.Forms.ToolStripMenuItem();
				mnuCategoryFilter.Text = "Category Filtering";
				mnuCategoryFilter.Name = "mnuCategoryFilter";
				mnuCategoryFilter.TextAlign = ContentAlignment.MiddleLeft;
				mnuCategoryFilter.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Convert.ToByte(0));
				mnuCategoryFilter.ImageIndex = 49;
				mnuCategoryFilter.ImageAlign = ContentAlignment.MiddleLeft;
				mnuCategoryFilter.Click += new System.EventHandler(this.mnu_Click);
				mnuContextStripBC.Items.Add(mnuCategoryFilter);

				//-----------------------------------
				//mnuHTTPS
				//-----------------------------------
				System.Windows.Forms.ToolStripMenuItem mnuHTTPS = new System.Windows.Forms.ToolStripMenuItem();
				mnuHTTPS.Text = "HTTPS Settings";
				mnuHTTPS.Name = "mnuHTTPS";
				mnuHTTPS.TextAlign = ContentAlignment.MiddleLeft;
				mnuHTTPS.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Convert.ToByte(0));
				mnuHTTPS.ImageIndex = 52;
				mnuHTTPS.ImageAlign = ContentAlignment.MiddleLeft;
				mnuHTTPS.Click += new System.EventHandler(this.mnu_Click);
				mnuContextStripBC.Items.Add(mnuHTTPS);
				
				mnuContextStripBC.Items.Add(new ToolStripSeparator());

				//-----------------------------------
				//mnuDownloadFilter
				//-----------------------------------
				System.Windows.Forms.ToolStripMenuItem mnuDownloadFilter = new System.Windows.Forms.ToolStripMenuItem();
				mnuDownloadFilter.Text = "Download Filter";
				mnuDownloadFilter.Name = "mnuDownloadFilter";
				mnuDownloadFilter.TextAlign = ContentAlignment.MiddleLeft;
				mnuDownloadFilter.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Convert.ToByte(0));
				// Index 25 is the same image the Internet Quota Limit item uses, so these two
				// items show the same icon.
				mnuDownloadFilter.ImageIndex = 25;
				mnuDownloadFilter.ImageAlign = ContentAlignment.MiddleLeft;
				mnuDownloadFilter.Click += new System.EventHandler(this.mnu_Click);
				mnuContextStripBC.Items.Add(mnuDownloadFilter);

				//-----------------------------------
				//mnuBypassApplication
				//-----------------------------------
				System.Windows.Forms.ToolStripMenuItem mnuBypassApplication = new System.Windows.Forms.ToolStripMenuItem();
				mnuBypassApplication.Text = "Bypass Application";
				mnuBypassApplication.Name = "mnuBypassApplication";
				mnuBypassApplication.TextAlign = ContentAlignment.MiddleLeft;
				mnuBypassApplication.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Convert.ToByte(0));
				mnuBypassApplication.ImageIndex = 20;
				mnuBypassApplication.ImageAlign = ContentAlignment.MiddleLeft;
				mnuBypassApplication.Click += new System.EventHandler(this.mnu_Click);
				mnuContextStripBC.Items.Add(mnuBypassApplication);
				mnuContextStripBC.Items.Add(new ToolStripSeparator());

				//-----------------------------------
				//mnuDisplayWarningMessage
				//-----------------------------------
				System.Windows.Forms.ToolStripMenuItem mnuDisplayWarningMessage = new System.Windows.Forms.ToolStripMenuItem();
				mnuDisplayWarningMessage.Text = "Display Warning Message";
				mnuDisplayWarningMessage.Name = "mnuDisplayWarningMessage";
				mnuDisplayWarningMessage.TextAlign = ContentAlignment.MiddleLeft;
				mnuDisplayWarningMessage.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Convert.ToByte(0));
				mnuDisplayWarningMessage.ImageIndex = 31;
				mnuDisplayWarningMessage.ImageAlign = ContentAlignment.MiddleLeft;
				mnuDisplayWarningMessage.Click += new System.EventHandler(this.mnu_Click);
				mnuContextStripBC.Items.Add(mnuDisplayWarningMessage);
				mnuContextStripBC.Items.Add(new ToolStripSeparator());

				//-----------------------------------
				//mnuAppBlocker
				//-----------------------------------
				System.Windows.Forms.ToolStripMenuItem mnuAppBlocker = new System.Windows.Forms.ToolStripMenuItem();
				mnuAppBlocker.Text = "App Blocker";
				mnuAppBlocker.Name = "mnuAppBlocker";
				mnuAppBlocker.TextAlign = ContentAlignment.MiddleLeft;
				mnuAppBlocker.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Convert.ToByte(0));
				mnuAppBlocker.ImageIndex = 17;
				mnuAppBlocker.ImageAlign = ContentAlignment.MiddleLeft;
				mnuAppBlocker.Click += new System.EventHandler(this.mnu_Click);
				mnuContextStripBC.Items.Add(mnuAppBlocker);

				//-----------------------------------
				//mnuAppBlockerScheduler
				//-----------------------------------
				System.Windows.Forms.ToolStripMenuItem mnuAppBlockerScheduler = new System.Windows.Forms.ToolStripMenuItem();
				mnuAppBlockerScheduler.Text = "App Blocker Scheduler";
				mnuAppBlockerScheduler.Name = "mnuAppBlockerScheduler";
				mnuAppBlockerScheduler.TextAlign = ContentAlignment.MiddleLeft;
				mnuAppBlockerScheduler.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Convert.ToByte(0));
				mnuAppBlockerScheduler.ImageIndex = 18;
				mnuAppBlockerScheduler.ImageAlign = ContentAlignment.MiddleLeft;
				mnuAppBlockerScheduler.Click += new System.EventHandler(this.mnu_Click);
				mnuContextStripBC.Items.Add(mnuAppBlockerScheduler);
				mnuContextStripBC.Items.Add(new ToolStripSeparator());

				//-----------------------------------
				//mnuBlockPorts
				//-----------------------------------
				System.Windows.Forms.ToolStripMenuItem mnuBlockPorts = new System.Windows.Forms.ToolStripMenuItem();
				mnuBlockPorts.Text = "Port Filter";
				mnuBlockPorts.Name = "mnuBlockPorts";
				mnuBlockPorts.TextAlign = ContentAlignment.MiddleLeft;
				mnuBlockPorts.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Convert.ToByte(0));
				mnuBlockPorts.ImageIndex = 19;
				mnuBlockPorts.ImageAlign = ContentAlignment.MiddleLeft;
				mnuBlockPorts.Click += new System.EventHandler(this.mnu_Click);
				mnuContextStripBC.Items.Add(mnuBlockPorts);
				mnuContextStripBC.Items.Add(new ToolStripSeparator());

				//-----------------------------------
				//Copy Group Settings
				//-----------------------------------
				System.Windows.Forms.ToolStripMenuItem mnuCopyGroupSettings = new System.Windows.Forms.ToolStripMenuItem();
				mnuCopyGroupSettings.Text = "Copy Group Settings";
				mnuCopyGroupSettings.Name = "mnuCopyGroupSettings";
				mnuCopyGroupSettings.TextAlign = ContentAlignment.MiddleLeft;
				mnuCopyGroupSettings.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Convert.ToByte(0));
				mnuCopyGroupSettings.ImageIndex = 23;
				mnuCopyGroupSettings.ImageAlign = ContentAlignment.MiddleLeft;
				mnuCopyGroupSettings.Click += new System.EventHandler(this.mnu_Click);
				mnuContextStripBC.Items.Add(mnuCopyGroupSettings);
				mnuContextStripBC.Items.Add(new ToolStripSeparator());

				//-----------------------------------
				//Apply Settings 
				//-----------------------------------
				System.Windows.Forms.ToolStripMenuItem mnuApplyInternetSettingsToClients = new System.Windows.Forms.ToolStripMenuItem();
				mnuApplyInternetSettingsToClients.Text = "Apply Internet Settings to Clients";
				mnuApplyInternetSettingsToClients.Name = "mnuApplyInternetSettingsToClients";
				mnuApplyInternetSettingsToClients.TextAlign = ContentAlignment.MiddleLeft;
				mnuApplyInternetSettingsToClients.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Convert.ToByte(0));
				mnuApplyInternetSettingsToClients.ImageIndex = 24;
				mnuApplyInternetSettingsToClients.ImageAlign = ContentAlignment.MiddleLeft;
				mnuApplyInternetSettingsToClients.Click += new System.EventHandler(this.mnu_Click);
				mnuContextStripBC.Items.Add(mnuApplyInternetSettingsToClients);


				//-----------------------------------
				//mnuClearInternetSettings
				//-----------------------------------
				System.Windows.Forms.ToolStripMenuItem mnuClearInternetSettings = new System.Windows.Forms.ToolStripMenuItem();
				mnuClearInternetSettings.Text = "Clear Internet Settings";
				mnuClearInternetSettings.Name = "mnuClearInternetSettings";
				mnuClearInternetSettings.TextAlign = ContentAlignment.MiddleLeft;
				mnuClearInternetSettings.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Convert.ToByte(0));
				mnuClearInternetSettings.ImageIndex = 21;
				mnuClearInternetSettings.ImageAlign = ContentAlignment.MiddleLeft;
				mnuClearInternetSettings.Click += new System.EventHandler(this.mnu_Click);
				mnuContextStripBC.Items.Add(mnuClearInternetSettings);
				mnuContextStripBC.Items.Add(new ToolStripSeparator());

				//-----------------------------------
				//mnuOfflineSettings
				//-----------------------------------
				System.Windows.Forms.ToolStripMenuItem mnuOfflineSettings = new System.Windows.Forms.ToolStripMenuItem();
				// The trailing spaces are part of Text, so they count toward the item's measured
				// width and widen it. Any code that compares Text sees the spaces too, while the
				// Name has none.
				mnuOfflineSettings.Text = "BrowseControl Client Settings           ";
				mnuOfflineSettings.Name = "mnuOfflineSettings";
				mnuOfflineSettings.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Convert.ToByte(0));

				mnuOfflineSettings.TextAlign = ContentAlignment.MiddleLeft;
				mnuOfflineSettings.ImageIndex = 22;
				mnuOfflineSettings.ImageAlign = ContentAlignment.MiddleLeft;
				mnuOfflineSettings.Click += new System.EventHandler(this.mnu_Click);
				mnuContextStripBC.Items.Add(mnuOfflineSettings);
				mnuContextStripBC.Items.Add(new ToolStripSeparator());

				//-----------------------------------
				//mnuMode
				//-----------------------------------
				System.Windows.Forms.ToolStripMenuItem mnuMode = new System.Windows.Forms.ToolStripMenuItem();
				mnuMode.Text = "Mode";
				mnuMode.Name = "mnuMode";
				mnuMode.TextAlign = ContentAlignment.MiddleLeft;
				mnuMode.ImageIndex = 27;
				mnuMode.ImageAlign = ContentAlignment.MiddleLeft;
				mnuMode.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Convert.ToByte(0));
				mnuMode.Click += new System.EventHandler(this.mnu_Click);
				mnuContextStripBC.Items.Add(mnuMode);

				mnuContextStripBC.Items.Add(new ToolStripSeparator());

				//-----------------------------------
				//Help
				//-----------------------------------
				System.Windows.Forms.ToolStripMenuItem mnuHelp = new System.Windows.Forms.ToolStripMenuItem();
				// Help carries the longest run of trailing spaces, which makes it the widest text
				// in the vertical strip.
				mnuHelp.Text = "Help                                                    ";
				mnuHelp.Name = "mnuHelp";
				mnuHelp.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Convert.ToByte(0));
				mnuHelp.TextAlign = ContentAlignment.MiddleLeft;
				mnuHelp.ImageIndex = 9;
				mnuHelp.ImageAlign = ContentAlignment.MiddleLeft;
				mnuHelp.Click += new System.EventHandler(this.mnu_Click);
				mnuContextStripBC.Items.Add(mnuHelp);

				// With the direction set to Left, the ON/OFF drop-down opens to the left of the
				// Internet item instead of to the right.
				mnuInternet7.DropDownDirection = ToolStripDropDownDirection.Left;

				TableLayoutPanel tpanelHeaderBC = new TableLayoutPanel();
				// The header has a fixed size of 218 x 29 pixels. With Padding(4) on every side,
				// the usable interior is 210 x 21 pixels for the three columns set up below.
				tpanelHeaderBC.Size = new Size(218, 29);
				tpanelHeaderBC.Name = "tpanelHeaderBC";
				tpanelHeaderBC.BackgroundImage = BelreRix.Properties.Resources.th4;
				tpanelHeaderBC.Padding = new Padding(4);
				tpanelHeaderBC.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Convert.ToByte(0));
				tpanelHeaderBC.RowCount = 1;
				// One row with three cells: column 0 holds the icon, column 1 the title strip and
				// column 2 the up/down picture, matching the Controls.Add coordinates below.
				tpanelHeaderBC.ColumnCount = 3;
				tpanelHeaderBC.Margin = new Padding(0);

				tpanelHeaderBC.BackColor = System.Drawing.Color.Transparent;

				PictureBox pboxIconnBC = new PictureBox();
				pboxIconnBC.Name = "pboxIconnBC";
				pboxIconnBC.Size = new Size(16, 16);
				pboxIconnBC.SizeMode = PictureBoxSizeMode.CenterImage;
				pboxIconnBC.BackColor = Color.Transparent;
				pboxIconnBC.Image = BelreRix.Properties.Resources.bc16_2;

				// The icon, the up/down picture and the title strip all subscribe to mnuBC_Click.
				// Clicking any part of the header therefore runs the same handler.
				pboxIconnBC.Click += new System.EventHandler(this.mnuBC_Click);
				pboxIconnBC.Cursor = Cursors.Hand;

				tpanelHeaderBC.Controls.Add(pboxIconnBC, 0, 0);

				MenuStrip mnuHeaderStripBC = new MenuStrip();
				mnuHeaderStripBC.Name = "mnuHeaderStripBC";
				// Items.Add with a string creates the item from that text. Because the strip was
				// empty, Items[0] on the next line refers to it.
				mnuHeaderStripBC.Items.Add("BrowseControl");
				mnuHeaderStripBC.Items[0].TextAlign = ContentAlignment.TopLeft;
				// The title uses the same face and size as the menu items but in bold, which sets
				// it apart from them.
				mnuHeaderStripBC.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, Convert.ToByte(0));
				mnuHeaderStripBC.BackColor = System.Drawing.Color.Transparent;
				mnuHeaderStripBC.Cursor = Cursors.Hand;
				mnuHeaderStripBC.Renderer = new global::MyRenderer();  //to remove the focus border

				tpanelHeaderBC.Controls.Add(mnuHeaderStripBC, 1, 0);

				
				PictureBox pboxUpDownBC = new PictureBox();
				pboxUpDownBC.Name = "pboxUpDownBC";
				pboxUpDownBC.BackColor = Color.Transparent;
				// The picture shows ilsTempPanel's first image as it is when the panel is built.
				// No Size or SizeMode is set here, so this PictureBox keeps its defaults, unlike
				// the 16 x 16 centred icon.
				pboxUpDownBC.Image = ilsTempPanel.Images[0];

				pboxUpDownBC.Click += new System.EventHandler(this.mnuBC_Click);
				tpanelHeaderBC.Controls.Add(pboxUpDownBC, 2, 0);
				// The percentages add up to 100 (11.5 + 77 + 11.5). Of the 210-pixel interior, the
				// icon and arrow columns get about 24 pixels each (210 × 0.115) and the title
				// about 162 (210 × 0.77).
				tpanelHeaderBC.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11.5f));
				tpanelHeaderBC.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 77f));
				tpanelHeaderBC.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11.5f));


				// The inner panel holds only the menu strip. AutoSize lets it grow to fit the
				// strip, so the strip's width and height decide the body size.
				FlowLayoutPanel flpInnerPanelBC = new FlowLayoutPanel();
				flpInnerPanelBC.Name = "InnerFlowLayoutPanel1";
				flpInnerPanelBC.FlowDirection = FlowDirection.TopDown;
				flpInnerPanelBC.Controls.Add(mnuContextStripBC);

				flpInnerPanelBC.AutoSize = true;
				flpInnerPanelBC.Margin = new Padding(0);

				// panel1_Paint runs on every repaint of this inner panel and receives its
				// PaintEventArgs.
				flpInnerPanelBC.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);

				flpBC.Name = "flpBC";
				flpBC.FlowDirection = FlowDirection.TopDown;
				flpBC.Margin = new Padding(0);


				// The header is added before the inner panel, so the top-down flow places the
				// header above the menu body. Swapping the two calls would put the menu on top.
				flpBC.Controls.Add(tpanelHeaderBC);
				flpBC.Controls.Add(flpInnerPanelBC);
				// AutoSize lets the outer panel size itself to the header's fixed 218-pixel width
				// or the inner panel's width, whichever is larger, plus their combined height.
				flpBC.AutoSize = true;
						
				// The title strip's own Click is subscribed last, after the tree is assembled. If
				// an exception occurs earlier, this subscription never happens.
				mnuHeaderStripBC.Click += new System.EventHandler(this.mnuBC_Click);

			}
			catch (Exception e)
			{
				// Exceptions are swallowed here, so the caller gets no signal beyond the returned
				// panel. The log entry is the HRESULT from Marshal.GetHRForException, the message,
				// a newline and the stack trace, written under LOGTYPE.bcLogError.
				clsLogToFile.WriteFile(Marshal.GetHRForException(e) + ": " + e.Message + Environment.NewLine + e.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);

			}
			// This value is null if construction failed before the FlowLayoutPanel existed.
			// Otherwise it is a panel holding only the children added before any failure point.
			return flpBC;
		}

	}
}
