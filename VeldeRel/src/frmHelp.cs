/*
 * Fills a borderless, tooltip-like help popup with tips chosen by the Name of its owner form, and
 * closes it on a click, on Escape or on a mouse capture change. On Load, the owner's Name picks
 * one branch that sets the title, the help text and a column of item numbers, then grows the
 * designer sizes by fixed pixel amounts so the text fits. Every close path ends with
 * Config.g_frmHelpform set to null, either in closeForm or in the FormClosed handler, so that
 * shared reference doesn't keep pointing at a closed popup. The popup needs an Owner assigned
 * before it loads; without one, Load reports the error in a message box and the popup keeps empty
 * text at its designer size.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace VeldeRel
{
    public partial class frmHelp : Form
    {
        public frmHelp()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Owner.Name is compared exactly and case-sensitively against a fixed set of form names.
        /// An unmatched name leaves the title and help text empty at the designer sizes, with the
        /// form 95 pixels high. Each resizing branch adds matching amounts to the help box, the
        /// number column, the group box and the form, so their bottoms stay aligned; the group box
        /// starts at y = -6.
        /// </summary>
        private void frmHelp_Load(object sender, EventArgs e)
        {
            try
            {
                // Reading Owner.Name throws a NullReferenceException when the popup was shown
                // without an owner; the catch at the end turns that into a message box.
                if (this.Owner.Name.ToString() == "frmAppBlocker")
                {
                    this.lblHelpTitle.Text = " Tips for Adding New Applications";
                    this.lblHelp.Text = "Use 'Browse' button to choose the Application." + "'OR' Enter the Original File name of the application." + Environment.NewLine + "To locate the Original File name, right click on the exe file and select Properties." + Environment.NewLine + "Select the Version tab and click on Original File name in the Item Name box." + Environment.NewLine + "The value of the Original File name is located in the adjacent Value box.";
                    // lblSno is a narrow column beside lblHelp. Each number should sit level with
                    // the line where its tip starts, so extra newlines are added wherever a tip
                    // wraps onto more than one line.
                    this.lblSno.Text = "1. " + Environment.NewLine + "2. " + Environment.NewLine + "3. " + Environment.NewLine + "4.";
                    this.lblHelp.Height = this.lblHelp.Height + 55;
                    this.lblSno.Height = this.lblSno.Height + 55;
                    this.GBHelp.Height = this.GBHelp.Height + 55;
                    // With no border, Height equals the client height, so 95 + 55 = 150. The group
                    // box at y = -6 grows from 101 to 156, so its bottom also lands at 150.
                    this.Height = this.Height + 55;
                }
                else if (this.Owner.Name.ToString() == "frmURLfilter")
                {
                    this.lblHelpTitle.Text = "Tips for adding new URLs";
                    this.lblHelp.Text = "Enter the domain name or IP address in the URL field,               " + "eg: www.webfilter.example." + Environment.NewLine + "To allow access to the entire domain, simply add the keyword of the URL, eg to allow access to the entire domain of www.webfilter.example, just add the term webfilter to the URL field." + Environment.NewLine + "Do not enter the prefix http:// or https://." + Environment.NewLine + "To find out all supporting URLs of an allowed list entry, temporarily set the ‘Display Warning Message’ type as 'Pop-up Window' and browse the allowed sites at the client machine.";
                    // The two blank lines after "2." leave room for tip 2, which wraps over three
                    // lines before tip 3 begins.
                    this.lblSno.Text = "1. " + Environment.NewLine + "2. " + Environment.NewLine + Environment.NewLine + Environment.NewLine + "3. 4. ";

                    // When blnCustom is set on the shared URL filter form, a fifth tip about the
                    // 50-URL limit is added. The numbering then gets two more lines, and the sizes
                    // grow by 105 to 110 pixels instead of 78 to 82.
                    if (Config.g_frmURLFilter.blnCustom)
                    {
                        this.lblSno.Text = "1. " + Environment.NewLine + "2. " + Environment.NewLine + Environment.NewLine + Environment.NewLine + "3. 4. " + Environment.NewLine + Environment.NewLine + "5. ";
                        this.lblHelp.Text = this.lblHelp.Text + Environment.NewLine + "Maximum number of URLs which can be added to the Custom Allowed List is 50, for one schedule.";
                        this.lblHelp.Height = this.lblHelp.Height + 105;
                        this.lblSno.Height = this.lblSno.Height + 105;
                        this.GBHelp.Height = this.GBHelp.Height + 110;
                        this.Height = this.Height + 109;
                    }
                    else
                    {
                        // Without the fifth tip, the group box becomes 101 + 82 = 183 pixels high.
                        // Starting at y = -6, it ends at 177, matching the form's 95 + 82 = 177.
                        this.lblHelp.Height = this.lblHelp.Height + 78;
                        this.lblSno.Height = this.lblSno.Height + 78;
                        this.GBHelp.Height = this.GBHelp.Height + 82;
                        this.Height = this.Height + 82;
                    }
                }
                else if (this.Owner.Name.ToString() == "frmCategoryFilter")
                {
                    this.lblHelpTitle.Text = "Tips for the Category Filtering";
                    // The web address in this text is shown as a clickable link by the
                    // RichTextBox, and a click on it goes to lblHelp_LinkClicked.
                    this.lblHelp.Text = "The Category Filtering feature helps to block the URL categories without any URL Filter settings." + Environment.NewLine + "Find out more details about each category from this web page: http://www.webfilter.example/browsecontrol/url-category-filtering/" + Environment.NewLine;
                    this.lblSno.Text = "1. " + Environment.NewLine + "2. ";
                    this.lblHelp.Height = this.lblHelp.Height + 10;
                    this.lblSno.Height = this.lblSno.Height + 10;
                    this.GBHelp.Height = this.GBHelp.Height + 16;
                    // This branch also widens the group box and the help box by 50 and the form by
                    // 55, so the long address line fits. lblSno keeps its width.
                    this.GBHelp.Width = this.GBHelp.Width + 50;
                    this.lblHelp.Width = this.lblHelp.Width + 50;
                    this.Width = this.Width + 55;
                    this.Height = this.Height + 16;
                }
                else if (this.Owner.Name.ToString() == "frmCategoryFilterLookup")
                {
                    this.lblHelpTitle.Text = "Tips for the  URL Category Lookup";
                    this.lblHelp.Text = "Enter the URL and click the 'Search' button to find the corresponding category." + Environment.NewLine + "Click the Block/Unblock link to Block/Unblock the category." + Environment.NewLine + "Click the 'Add to Allowed List' button to add a specific URL to the URL Allowed List(Category Blocking-Exception)." + Environment.NewLine + "If a URL has no specific category, click the 'Add to Blocked List' button to permanently block it." + Environment.NewLine;
                    this.lblSno.Text = "1. " + Environment.NewLine + "2. 3. " + Environment.NewLine + "4. ";
                    this.lblHelp.Height = this.lblHelp.Height + 58;
                    this.lblSno.Height = this.lblSno.Height + 58;
                    this.GBHelp.Height = this.GBHelp.Height + 62;
                    this.Height = this.Height + 62;
                }
                else if (this.Owner.Name.ToString() == "frmCopy")
                {
                    // The frmCopy, frmAppBlockScheduler and frmAdvancedQuotaOptions branches set
                    // text without resizing. Their tips must fit in the designer's 56-pixel-high
                    // help box.
                    this.lblHelpTitle.Text = "Tips for Copying Settings";
                    this.lblHelp.Text = "Select the source group, destination group(s) and the settings to copy." + Environment.NewLine + "Click on 'Copy' button, the selected settings of the source group will be applied to the destination group(s).";
                    this.lblSno.Text = "1." + Environment.NewLine + "2.";
                }
                else if (this.Owner.Name.ToString() == "frmScheduler")
                {
                    this.lblHelpTitle.Text = "Tips for the Internet Scheduler";
                    this.lblHelp.Text = "The Internet Scheduler assigns the time/day for allowing Internet access. To create Internet access schedules, click on the Add button and select the Time, Type* and Frequency criteria." + Environment.NewLine + Environment.NewLine + "*Schedule Types" + Environment.NewLine + Environment.NewLine + "There are 3 types of Schedules:" + Environment.NewLine + Environment.NewLine + " 1. Internet ON – allows full access to the web." + Environment.NewLine + " 2. Custom Allowed List – allows access to URLs that" + Environment.NewLine + "      you have specified at the scheduled times only." + Environment.NewLine + " 3. Custom Blocked List – blocks access to specified sites at the" + Environment.NewLine + "      scheduled time.";
                    // The scheduler and download filter tips carry their own numbering inside the
                    // help text, so the number column is emptied. It is still resized along with
                    // the rest so the layout stays uniform.
                    this.lblSno.Text = "";
                    this.lblHelp.Height = this.lblHelp.Height + 132;
                    this.lblSno.Height = this.lblSno.Height + 132;
                    this.GBHelp.Height = this.GBHelp.Height + 134;
                    this.Height = this.Height + 134;
                }
                else if (this.Owner.Name.ToString() == "frmAppBlockScheduler")
                {
                    this.lblHelpTitle.Text = "Tips for the App Blocker Scheduler";
                    this.lblHelp.Text = "Applications that have been blocked through the “App Blocker”" + Environment.NewLine + "will be accessible only during the assigned schedules" + Environment.NewLine + "(App Blocker Scheduler).";
                    this.lblSno.Text = "";
                }
                else if (this.Owner.Name.ToString() == "frmBypassApplication")
                {
                    this.lblHelpTitle.Text = "Tips for the Bypass Applications";
                    this.lblHelp.Text = "Applications that require Internet access, eg FlexLM, can get around BrowseControl’s restriction policies through the bypass utility." + Environment.NewLine + "Click on the Browse button to access the application exe, then click on the Add button to bypass this program." + Environment.NewLine + "Select 'Bypass Common Applications' in order to avoid some common applications like Microsoft Outlook from Internet filtering.";
                    this.lblSno.Text = "1. " + Environment.NewLine + "2. " + Environment.NewLine + "3. ";
                    this.lblHelp.Height = this.lblHelp.Height + 32;
                    this.lblSno.Height = this.lblSno.Height + 32;
                    this.lblHelp.Width = this.lblHelp.Width + 50;
                    this.GBHelp.Width = this.GBHelp.Width + 50;
                    this.GBHelp.Height = this.GBHelp.Height + 37;
                    this.Height = this.Height + 37;
                    this.Width = this.Width + 50;
                }
                else if (this.Owner.Name.ToString() == "frmDownloadFilter")
                {
                    this.lblHelpTitle.Text = "Tips for the Download Filter Options";
                    this.lblHelp.Text = "The Download Filter feature can allow or block the downloading of specific file types (eg documents, audio, video etc..)." + Environment.NewLine + Environment.NewLine + "1. Click on the Add button to add a file extension." + Environment.NewLine + "2. Under the Permission column, click on the drop down box to          “Allow” or “Block” the file.";
                    this.lblSno.Text = "";
                    this.lblHelp.Height = this.lblHelp.Height + 25;
                    this.lblSno.Height = this.lblSno.Height + 25;
                    this.GBHelp.Height = this.GBHelp.Height + 30;
                    this.Height = this.Height + 30;
                }
                else if (this.Owner.Name.ToString() == "frmAdvancedQuotaOptions")
                {
                    this.lblHelpTitle.Text = "Tips for Quota Limit";
                    this.lblHelp.Text = "Default session period is the minimum time interval to calculate the browsing session," + "where quota limit will be the sum of all session periods.";
                    this.lblSno.Text = "1.";
                }
                else if (this.Owner.Name.ToString() == "frmHttpsFiltering")
                {
                    this.lblHelpTitle.Text = "Tips for adding domain names";
                    this.lblHelp.Text = "Enter the domain name in the text box,  eg: webfilter.example." + Environment.NewLine + Environment.NewLine + "Do not enter the prefix https://." + Environment.NewLine + Environment.NewLine + "Maximum number of domains which can be added to the exclusion list is 1000." + Environment.NewLine + Environment.NewLine + "This is a global list which will be applied to all the groups. ";
                    this.lblSno.Text = "1. " + Environment.NewLine + "2. " + Environment.NewLine + "3. " + Environment.NewLine + Environment.NewLine + "4. ";
                    this.lblHelp.Height = this.lblHelp.Height + 58;
                    // Here the number column grows 7 pixels more than the help box (65 against
                    // 58), making room for the blank line before number 4.
                    this.lblSno.Height = this.lblSno.Height + 65;
                    this.GBHelp.Height = this.GBHelp.Height + 60;
                    this.Height = this.Height + 60;
                }
            }
            catch (Exception ex)
            {
                // Any failure during setup, including a missing owner, is shown under the
                // application's shared message title. The form still opens with whatever text was
                // set before the error.
                MessageBox.Show(ex.Message.ToString(), Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Closes the popup and clears the shared reference in Config. FormClosed also clears it
        /// during Close, so either path leaves it null.
        /// </summary>
        void closeForm()
        {
            try
            {
                Close();
                Config.g_frmHelpform = null;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Clicking the popup's surface, title, number column or help text closes it, so the popup
        /// acts like a dismissible tooltip.
        /// </summary>
        private void frmHelp_Click(object sender, EventArgs e)
        {
            this.closeForm();
        }

        private void frmHelp_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape calls Close directly instead of closeForm; the reference is still cleared by
            // frmHelp_FormClosed. KeyPreview is set in the designer, so the form receives the key
            // even when a child control has focus.
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
        }

        private void lblHelpTitle_Click(object sender, EventArgs e)
        {
            this.closeForm();
        }

        private void lblSno_Click(object sender, EventArgs e)
        {
            this.closeForm();
        }

        /// <summary>
        /// Any change of mouse capture on the group box also dismisses the popup, the same as the
        /// click handlers.
        /// </summary>
        private void GBHelp_MouseCaptureChanged(object sender, EventArgs e)
        {
           this.closeForm();
        }

        /// <summary>
        /// Runs for each close, including the Escape path that skips closeForm, so
        /// Config.g_frmHelpform is cleared however the popup is dismissed.
        /// </summary>
        private void frmHelp_FormClosed(object sender, FormClosedEventArgs e)
        {
            Config.g_frmHelpform = null;
        }

        private void GBHelp_Enter(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Opens the same fixed category-filtering page whichever link was clicked, because
        /// e.LinkText is never read.
        /// </summary>
        private void lblHelp_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start("http://www.webfilter.example/browsecontrol/url-category-filtering/");
            }
            catch (Exception ex)
            {
                // A failure to start the browser is logged through BCAddin.SendLogToConsole with
                // the exception's HRESULT, message and stack trace, rather than shown in a message
                // box like the other handlers.
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message.ToString() + Environment.NewLine + ex.StackTrace, 0, true);
            }
        }

        /// <summary>
        /// A click in the help text closes the popup as well, matching the other click handlers.
        /// </summary>
        private void lblHelp_Click(object sender, EventArgs e)
        {
            this.closeForm();
        }


    }
}
