namespace VeldeRel
{
    #region Namespaces

    using System;
    using System.IO;
    using System.Drawing;
    using System.Data;
    using System.Text.RegularExpressions;
    using System.Threading;
    using System.Collections;
    using System.Diagnostics;
    using System.Windows.Forms;
    using System.Security.Cryptography;
    using VeldeRel;
    using EvnoLor;
    using ListViewSorter;

    #endregion
    #region Pubilc class frmURLfilter

    public class frmURLfilter : Form
    {
        #region Private Variables
        /// <summary>
        /// Returns non-zero when mouse or keyboard input is waiting in the calling thread's queue.
        /// checkInput uses it to decide whether to pump messages.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true, ExactSpelling = true)]
        private static extern int GetInputState();
        /// <summary>
        /// The item last hovered in any of the three lists, used to avoid resetting the tooltip on
        /// every mouse move.
        /// </summary>
        private ListViewItem m_myitem;
        private urlFiltering m_objURL = new urlFiltering();
        /// <summary>
        /// Matches the designer width of each list's single column.
        /// </summary>
        private const int m_cINTNORMALCOLUMNWIDTH = 283;
        /// <summary>
        /// Used once a list holds more than 15 items.
        /// </summary>
        private const int m_cINTADJUSTEDCOLUMNWIDTH = 266;
        private bool m_blnRemove;
        private ListViewColumnSorterNew m_lvwColumnSorter;
        /// <summary>
        /// False when no category exists, after which the dialog stays disabled.
        /// </summary>
        public bool m_blnValidCat = true;
        /// <summary>
        /// Step for progress messages: every 100 processed URLs.
        /// </summary>
        private const int m_cINTURLLIMIT = 100;
        private int m_intTotalURLcount;
        /// <summary>
        /// The cancel flag shared by all worker loops. Cancel and close clear it, and each
        /// operation sets it again before starting.
        /// </summary>
        private bool m_blnURLload = true;
        /// <summary>
        /// Moves with at least this many selected URLs show the loading panel and lock the
        /// controls.
        /// </summary>
        private readonly int intURLDisplayLimit = 8;
        private bool blnLoaded;
        /// <summary>
        /// Set by the caller before showing: true edits a schedule's custom list by
        /// m_intCustomSCHid instead of the group's lists.
        /// </summary>
        public bool blnCustom;
        /// <summary>
        /// In custom mode, true selects the blocked list and false the allowed list.
        /// </summary>
        public bool blnBlocked;
        /// <summary>
        /// Set from m_blnRemove on OK and Apply so the caller can see whether anything changed.
        /// </summary>
        public bool blnChange;
        /// <summary>
        /// The group id used for standard-mode lists, the filter state and the command sent to
        /// clients.
        /// </summary>
        public int m_intURLGroup;
        /// <summary>
        /// Holds only the most recently started worker. Cancel and close act on this one.
        /// </summary>
        private Thread threadUser;
        /// <summary>
        /// The scheduler id used for all custom-mode reads and writes.
        /// </summary>
        public int m_intCustomSCHid;
        private ExecuteQueries objDB;
        #endregion

        #region Designer Variables
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.SaveFileDialog SFD;
        private System.Windows.Forms.ToolTip ToolTipURL;
        private System.Windows.Forms.OpenFileDialog OFD;
        private System.Windows.Forms.Timer TmrInitial;
        private System.Windows.Forms.ContextMenuStrip cMnuList;
        private System.Windows.Forms.ToolStripMenuItem mnuRemove;
        private System.Windows.Forms.PictureBox PBURL;
        private System.Windows.Forms.Label lblUrl;
        private System.Windows.Forms.LinkLabel lnkHelp;
        private System.Windows.Forms.Button btnMoveTo;
        private System.Windows.Forms.GroupBox GBtitle;
        public System.Windows.Forms.TextBox txtGroupName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnMoveBack;
        private System.Windows.Forms.ImageList ilsURL;
        private System.Windows.Forms.Button btnApply;
        internal System.Windows.Forms.Button btnCancel;
        internal System.Windows.Forms.Label lblURLcount;
        internal System.Windows.Forms.Label lblHeader;
        private CSharpCustomTabControl.CustomTabControl tabUrl;
        private System.Windows.Forms.TabPage taburlfilter;
        private System.Windows.Forms.Button btnRemove;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.TextBox txtURL;
        private System.Windows.Forms.Label label2;
        private ListViewSorter.MyListView lvwURL;
        private System.Windows.Forms.ColumnHeader CHurl;
        private CSharpCustomTabControl.CustomTabControl TabBW;
        private System.Windows.Forms.TabPage tabBlack;
        private System.Windows.Forms.TabPage tabWhite;
        private ListViewSorter.MyListView lvwWhite;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.Button btnExpBlack;
        private System.Windows.Forms.Button btnImpBlack;
        private ListViewSorter.MyListView lvwBlack;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label Label7;
        private System.Windows.Forms.CheckBox chkEnable;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCopy;
        private System.Windows.Forms.Button btnImpWhite;
        private System.Windows.Forms.Button btnExpWhite;
        internal System.Windows.Forms.Label lblLoading;
        internal BelreRix.CustomPanel PnlLoading;
        private System.Windows.Forms.PictureBox PicImage;
        private System.Windows.Forms.Button btnCategoryFilter;
        private System.Windows.Forms.ComboBox cmbCategory;
        private System.Windows.Forms.Button btnManage;
        private System.Windows.Forms.Label lblHTTPS;
        private System.Windows.Forms.ToolTip ToolTipHTTPS;
        public System.Windows.Forms.LinkLabel lnkStatus;
        internal System.Windows.Forms.Panel pnlURL;
        #endregion

        public frmURLfilter()
        {
            InitializeComponent();
        }
        /// <summary>
        /// To process permissions
        /// </summary>
        private void ProcessUrlFilterPermissions()
        {
            // Rights come from BCAddin.strBCPermissions: entry 8 is add, 9 remove, 10 import and
            // 11 export, and "1" grants the right. The flags restrict only an operator with a
            // non-zero id and role 1. Any other role, or operator id 0, gets add when text is
            // present, remove when the list has items, and all import and export buttons.
            int intAdd = 0;
            int intRemove = 0;
            int intImport = 0;
            int intExport = 0;
            EnableAddButton ProcessInfo = null;
            EnableRemoveButton ProcessRemoveInfo = null;
            EnableImportButton ProcessImportInfo = null;


            // Each change goes through Config.g_frmURLFilter.Invoke, so this can run from the
            // removal worker thread as well as from Load and the timer. On the UI thread, Invoke
            // runs the delegate directly.
            try
            {
                ProcessInfo = new EnableAddButton(EnableADDButton);
                ProcessRemoveInfo = new EnableRemoveButton(EnableRemoveButtons);
                ProcessImportInfo = new EnableImportButton(EnableImportButtons);

                // A non-empty permission set must hold at least 12 entries, because entries 8 to
                // 11 are read. A shorter set throws here, the catch logs it, and no button state
                // is changed.
                if (BCAddin.strBCPermissions.Length > 0)
                {
                    intAdd = Convert.ToInt32(BCAddin.strBCPermissions[8].ToString());
                    intRemove = Convert.ToInt32(BCAddin.strBCPermissions[9].ToString());
                    intImport = Convert.ToInt32(BCAddin.strBCPermissions[10].ToString());
                    intExport = Convert.ToInt32(BCAddin.strBCPermissions[11].ToString());
                }

                if (BCAddin.intBCOperatorId != 0)
                {
                    if (BCAddin.intBCOperatorRole == 1)
                    {
                        if (intAdd == 1)
                        {
                            if (Config.g_frmURLFilter != null)
                                Config.g_frmURLFilter.Invoke(ProcessInfo, new object[] { "1" });
                        }
                        else
                        {
                            if (Config.g_frmURLFilter != null)
                                Config.g_frmURLFilter.Invoke(ProcessInfo, new object[] { "0" });
                        }
                        #region Remove permission

                        if (intRemove == 1)
                        {
                            if (lvwURL.Items.Count > 0)
                            {
                                if (Config.g_frmURLFilter != null)
                                    Config.g_frmURLFilter.Invoke(ProcessRemoveInfo, new object[] { "1" });
                            }
                            else
                            {
                                if (Config.g_frmURLFilter != null)
                                    Config.g_frmURLFilter.Invoke(ProcessRemoveInfo, new object[] { "0" });
                            }
                        }
                        else
                        {
                            if (Config.g_frmURLFilter != null)
                                Config.g_frmURLFilter.Invoke(ProcessRemoveInfo, new object[] { "0" });
                        }

                        #endregion

                        #region Import, Export permission

                        // Import and export are sent as separate codes. "1" or "2" sets both
                        // Import buttons, and "3" or "4" sets both Export buttons. That lets each
                        // right switch its pair independently.
                        if (intImport == 1)
                        {
                            if (Config.g_frmURLFilter != null)
                                Config.g_frmURLFilter.Invoke(ProcessImportInfo, new object[] { "1" });
                        }
                        else
                        {
                            if (Config.g_frmURLFilter != null)
                                Config.g_frmURLFilter.Invoke(ProcessImportInfo, new object[] { "2" });
                        }

                        if (intExport == 1)
                        {
                            if (Config.g_frmURLFilter != null)
                                Config.g_frmURLFilter.Invoke(ProcessImportInfo, new object[] { "3" });
                        }
                        else
                        {
                            if (Config.g_frmURLFilter != null)
                                Config.g_frmURLFilter.Invoke(ProcessImportInfo, new object[] { "4" });
                        }

                        #endregion
                    }
                    else
                    {
                        if (Config.g_frmURLFilter.txtURL.Text != "" && Config.g_frmURLFilter != null)
                            Config.g_frmURLFilter.Invoke(ProcessInfo, new object[] { "1" });

                        // Outside role 1, Remove follows only whether the shared list has any
                        // items.
                        if (lvwURL.Items.Count > 0)
                        {
                            if (Config.g_frmURLFilter != null)
                                Config.g_frmURLFilter.Invoke(ProcessRemoveInfo, new object[] { "1" });
                        }
                        else
                        {
                            if (Config.g_frmURLFilter != null)
                                Config.g_frmURLFilter.Invoke(ProcessRemoveInfo, new object[] { "0" });
                        }
                        // Code "0" turns on all four import and export buttons at once.
                        if (Config.g_frmURLFilter != null)
                            Config.g_frmURLFilter.Invoke(ProcessImportInfo, new object[] { "0" });
                    }
                }
                else
                {
                    if (Config.g_frmURLFilter.txtURL.Text != "" && Config.g_frmURLFilter != null)
                        Config.g_frmURLFilter.Invoke(ProcessInfo, new object[] { "1" });

                    if (lvwURL.Items.Count > 0)
                    {
                        if (Config.g_frmURLFilter != null)
                            Config.g_frmURLFilter.Invoke(ProcessRemoveInfo, new object[] { "1" });
                    }
                    else
                    {
                        if (Config.g_frmURLFilter != null)
                            Config.g_frmURLFilter.Invoke(ProcessRemoveInfo, new object[] { "0" });
                    }
                    if (Config.g_frmURLFilter != null)
                        Config.g_frmURLFilter.Invoke(ProcessImportInfo, new object[] { "0" });
                }
            }
            catch (System.Exception excep)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
            }
            finally
            {
                ProcessInfo = null;
                ProcessRemoveInfo = null;
                ProcessImportInfo = null;
            }
        }

        /// <summary>
        /// to fill the available category
        /// </summary>
        public void g_FillCategory()
        {
            try
            {
                fillCategory();
            }
            catch (System.Exception excep)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
            }
        }
        /// <summary>
        /// To sort list view items
        /// </summary>
        /// <param name="strType">Indicates thype of list view</param>
        private static void lvwSort(string strType)
        {
            try
            {
                // The sorter stays attached after these sorts, unlike after header clicks.
                switch (strType)
                {
                    case "0":
                        Config.g_frmURLFilter.lvwWhite.ListViewItemSorter = Config.g_frmURLFilter.m_lvwColumnSorter;
                        Config.g_frmURLFilter.lvwWhite.Sort();
                        Config.g_frmURLFilter.lvwBlack.ListViewItemSorter = Config.g_frmURLFilter.m_lvwColumnSorter;
                        Config.g_frmURLFilter.lvwBlack.Sort();
                        break;
                    case "1":
                        Config.g_frmURLFilter.lvwURL.ListViewItemSorter = Config.g_frmURLFilter.m_lvwColumnSorter;
                        Config.g_frmURLFilter.lvwURL.Sort();
                        break;
                    case "2":
                        Config.g_frmURLFilter.lvwWhite.ListViewItemSorter = Config.g_frmURLFilter.m_lvwColumnSorter;
                        Config.g_frmURLFilter.lvwWhite.Sort();
                        break;
                    case "3":
                        Config.g_frmURLFilter.lvwBlack.ListViewItemSorter = Config.g_frmURLFilter.m_lvwColumnSorter;
                        Config.g_frmURLFilter.lvwBlack.Sort();
                        break;
                }
            }
            catch (System.Exception excep)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
            }
        }

        /// <summary>
        /// To disable all controls
        /// </summary>
        public static void DisableAllControls()
        {
            try
            {
                // Cancel is not in this list, so the loading panel's Cancel stays usable while a
                // worker runs. Apply and the category button are disabled here but not switched
                // back on by EnableAllControls.
                Config.g_frmURLFilter.txtURL.Enabled = false;
                Config.g_frmURLFilter.btnAdd.Enabled = false;
                Config.g_frmURLFilter.btnRemove.Enabled = false;
                Config.g_frmURLFilter.btnMoveTo.Enabled = false;
                Config.g_frmURLFilter.btnMoveBack.Enabled = false;
                Config.g_frmURLFilter.btnImpWhite.Enabled = false;
                Config.g_frmURLFilter.btnImpBlack.Enabled = false;
                Config.g_frmURLFilter.btnExpWhite.Enabled = false;
                Config.g_frmURLFilter.btnExpBlack.Enabled = false;
                Config.g_frmURLFilter.tabUrl.Enabled = false;
                Config.g_frmURLFilter.TabBW.Enabled = false;
                Config.g_frmURLFilter.cmbCategory.Enabled = false;
                Config.g_frmURLFilter.chkEnable.Enabled = false;
                Config.g_frmURLFilter.btnCopy.Enabled = false;
                Config.g_frmURLFilter.btnOk.Enabled = false;
                Config.g_frmURLFilter.lnkHelp.Enabled = false;
                Config.g_frmURLFilter.lvwURL.Enabled = false;
                Config.g_frmURLFilter.lvwWhite.Enabled = false;
                Config.g_frmURLFilter.txtGroupName.Enabled = false;
                Config.g_frmURLFilter.btnApply.Enabled = false;
                Config.g_frmURLFilter.btnCategoryFilter.Enabled = false;
            }
            catch (System.Exception excep)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
            }
        }

        /// <summary>
        /// To enable all controls
        /// </summary>
        public static void EnableAllControls()
        {
            // Apply is not re-enabled here, so it stays off until an operation calls EnableApply.
            int intURLenable = 0;
            bool blnEnable = false;
            try
            {
                Config.g_frmURLFilter.txtURL.Enabled = true;
                Config.g_frmURLFilter.btnAdd.Enabled = true;
                Config.g_frmURLFilter.btnRemove.Enabled = true;
                Config.g_frmURLFilter.btnMoveTo.Enabled = true;
                Config.g_frmURLFilter.btnMoveBack.Enabled = true;
                Config.g_frmURLFilter.btnImpWhite.Enabled = true;
                Config.g_frmURLFilter.btnImpBlack.Enabled = true;
                Config.g_frmURLFilter.btnExpWhite.Enabled = true;
                Config.g_frmURLFilter.btnExpBlack.Enabled = true;
                Config.g_frmURLFilter.tabUrl.Enabled = true;
                Config.g_frmURLFilter.TabBW.Enabled = true;
                Config.g_frmURLFilter.cmbCategory.Enabled = true;
                Config.g_frmURLFilter.chkEnable.Enabled = true;
                Config.g_frmURLFilter.btnCopy.Enabled = true;
                Config.g_frmURLFilter.btnOk.Enabled = true;
                Config.g_frmURLFilter.lnkHelp.Enabled = true;
                Config.g_frmURLFilter.lvwURL.Enabled = true;
                Config.g_frmURLFilter.lvwWhite.Enabled = true;
                Config.g_frmURLFilter.txtGroupName.Enabled = true;
                // Entry 12 of the permission set decides whether a role-1 operator may use the
                // category filter button.
                if (BCAddin.strBCPermissions.Length > 0)
                {
                    intURLenable = Convert.ToInt32(BCAddin.strBCPermissions[12].ToString());
                }
                if (BCAddin.intBCOperatorId != 0)
                {
                    if (BCAddin.intBCOperatorRole == 1)
                    {
                        if (intURLenable == 1)
                        {
                            blnEnable = true;
                        }
                        else
                        {
                            blnEnable = false;
                        }
                    }
                    else
                    {
                        blnEnable = true;
                    }
                }
                else
                {
                    blnEnable = true;
                }


                // Without the category filter license, the button keeps whatever state it had,
                // which is off after DisableAllControls. When this dialog was opened from the
                // category filter form, the button stays off. The owner is recognised by its Name.
                if (Config.g_blnCategoryFilterLicense)
                {
                    if (Config.g_frmURLFilter.Owner != null)
                    {
                        if (Config.g_frmURLFilter.Owner.Name == "frmCategoryFilter")
                        {
                            Config.g_frmURLFilter.btnCategoryFilter.Enabled = false;
                        }
                        else if (blnEnable)
                        {
                            Config.g_frmURLFilter.btnCategoryFilter.Enabled = true;
                        }
                    }
                    else if (blnEnable)
                    {
                        Config.g_frmURLFilter.btnCategoryFilter.Enabled = true;
                    }
                }
            }
            catch (System.Exception excep)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
            }
        }

        /// <summary>
        /// To enable/disable add button
        /// </summary>
        /// <param name="strEnable">Indicate enable/disable</param>
        public static void EnableADDButton(string strEnable)
        {
            try
            {
                if (strEnable == "1")
                {
                    Config.g_frmURLFilter.btnAdd.Enabled = true;
                }
                else
                {
                    Config.g_frmURLFilter.btnAdd.Enabled = false;
                }
            }
            catch (System.Exception excep)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
            }
        }

        /// <summary>
        /// To enable/disable remove buttons
        /// </summary>
        /// <param name="strEnable">Indicate enable/disable</param>
        public static void EnableRemoveButtons(string strEnable)
        {
            try
            {
                if (strEnable == "1")
                {
                    Config.g_frmURLFilter.btnRemove.Enabled = true;
                }
                else
                {
                    Config.g_frmURLFilter.btnRemove.Enabled = false;
                }
            }
            catch (System.Exception excep)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
            }
        }

        /// <summary>
        /// To enable/disable import and export buttons
        /// </summary>
        /// <param name="strEnable">Indicate enable/disable</param>
        public static void EnableImportButtons(string strEnable)
        {
            try
            {
                // The codes are: "0" enables all four, "1" and "2" switch both Import buttons on
                // and off, "3" and "4" switch both Export buttons on and off. Any other value
                // changes nothing.
                if (strEnable == "0")
                {
                    Config.g_frmURLFilter.btnImpBlack.Enabled = true;
                    Config.g_frmURLFilter.btnImpWhite.Enabled = true;
                    Config.g_frmURLFilter.btnExpBlack.Enabled = true;
                    Config.g_frmURLFilter.btnExpWhite.Enabled = true;
                }
                else if (strEnable == "1")
                {
                    Config.g_frmURLFilter.btnImpWhite.Enabled = true;
                    Config.g_frmURLFilter.btnImpBlack.Enabled = true;
                }
                else if (strEnable == "2")
                {
                    Config.g_frmURLFilter.btnImpWhite.Enabled = false;
                    Config.g_frmURLFilter.btnImpBlack.Enabled = false;
                }
                else if (strEnable == "3")
                {
                    Config.g_frmURLFilter.btnExpWhite.Enabled = true;
                    Config.g_frmURLFilter.btnExpBlack.Enabled = true;
                }
                else if (strEnable == "4")
                {
                    Config.g_frmURLFilter.btnExpWhite.Enabled = false;
                    Config.g_frmURLFilter.btnExpBlack.Enabled = false;
                }
            }
            catch (System.Exception excep)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
            }
        }

        public static void EnableApply()
        {
            try
            {
                Config.g_frmURLFilter.btnApply.Enabled = true; ;
            }
            catch (System.Exception excep)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
            }
        }

        /// <summary>
        /// To make panel visible
        /// </summary>
        public static void makePanelVisible()
        {
            try
            {
                Config.g_frmURLFilter.PnlLoading.BringToFront();
                Config.g_frmURLFilter.PnlLoading.Visible = true;
            }
            catch (System.Exception excep)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
            }
        }

        /// <summary>
        /// To make panel invisible
        /// </summary>
        public static void makePanelInVisible()
        {
            try
            {
                Config.g_frmURLFilter.PnlLoading.Visible = false;
            }
            catch (System.Exception excep)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
            }
        }

        /// <summary>
        /// To display status message
        /// </summary>
        /// <param name="strMsg">Indicates message to display</param>
        private static void DisplayStatusMessage(string strMsg)
        {
            try
            {
                Config.g_frmURLFilter.lblLoading.Text = strMsg;
            }
            catch (System.Exception excep)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
            }
        }

        /// <summary>
        /// To Clear URL text box
        /// </summary>
        private static void ClearURLTextBox()
        {
            try
            {
                Config.g_frmURLFilter.txtURL.Clear();
            }
            catch (System.Exception excep)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
            }
        }

        /// <summary>
        /// To set column width of URL list
        /// </summary>
        private static void SetColumnWidth_URLList()
        {
            try
            {
                // More than 15 items narrows the column from 283 to 266, which is 17 pixels less.
                // 15 or fewer items restores the designer width of 283.
                if (Config.g_frmURLFilter.lvwURL.Items.Count > 15)
                {
                    Config.g_frmURLFilter.lvwURL.Columns[0].Width = m_cINTADJUSTEDCOLUMNWIDTH;
                }
                else
                {
                    Config.g_frmURLFilter.lvwURL.Columns[0].Width = m_cINTNORMALCOLUMNWIDTH;
                }
            }
            catch (System.Exception excep)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
            }
        }

        /// <summary>
        /// To set column width of allowed list
        /// </summary>
        private static void SetColumnWidth_AllowedList()
        {
            try
            {
                if (Config.g_frmURLFilter.lvwWhite.Items.Count > 15)
                {
                    Config.g_frmURLFilter.lvwWhite.Columns[0].Width = m_cINTADJUSTEDCOLUMNWIDTH;
                }
                else
                {
                    Config.g_frmURLFilter.lvwWhite.Columns[0].Width = m_cINTNORMALCOLUMNWIDTH;
                }
            }
            catch (System.Exception excep)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
            }
        }

        /// <summary>
        /// To set column width of Blocked list
        /// </summary>
        private static void SetColumnWidth_BlockedList()
        {
            try
            {
                if (Config.g_frmURLFilter.lvwBlack.Items.Count > 15)
                {
                    Config.g_frmURLFilter.lvwBlack.Columns[0].Width = m_cINTADJUSTEDCOLUMNWIDTH;
                }
                else
                {
                    Config.g_frmURLFilter.lvwBlack.Columns[0].Width = m_cINTNORMALCOLUMNWIDTH;
                }
            }
            catch (System.Exception excep)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
            }
        }

        /// <summary>
        /// Actions to perform while form load
        /// </summary>
        /// <param name="sender">Object which raised the event</param>
        /// <param name="e">Event occured argument</param>
        private void frmURLfilter_Load(object sender, EventArgs e)
        {

            txtGroupName.Text = BCAddin.strConsoleObjectName;
            int intAndroidenable = 0;
            bool blnEnable = false;
            try
            {
                btnApply.Enabled = false;
                m_blnRemove = false;
                if (!blnCustom)
                {
                    // Only the standard group mode shows the enable state. Custom mode hides the
                    // box.
                    decideURLfilterStatus();
                }
                else
                {
                    // In custom mode, one tab is removed so TabPages[0] is the remaining list. The
                    // enable box and the copy button are hidden, and the window title follows the
                    // list type.
                    if (!blnBlocked)
                    {

                        lblUrl.Text = "URLs in the Custom Allowed List will be accessible during the specified schedule time.";
                        TabBW.TabPages.Remove(tabBlack);
                        tabBlack.Hide();
                        chkEnable.Visible = false;
                        TabBW.TabPages[0].Text = this.Text = "Custom Allowed List";
                        btnCopy.Visible = false;
                        btnApply.Text = "Apply";
                    }
                    else
                    {
                        lblUrl.Text = "URLs in the Custom Blocked List will be accessible during the specified schedule time.";
                        TabBW.TabPages.Remove(tabWhite);
                        tabWhite.Hide();
                        chkEnable.Visible = false;
                        TabBW.TabPages[0].Text = this.Text = "Custom Blocked List";
                        btnCopy.Visible = false;
                        btnApply.Text = "Apply";
                    }
                }
                // Only the narrow width is set here. The designer already gives 283 for smaller
                // lists.
                if (lvwURL.Items.Count > 15)
                {
                    lvwURL.Columns[0].Width = m_cINTADJUSTEDCOLUMNWIDTH;
                }
                if (lvwWhite.Items.Count > 15)
                {
                    lvwWhite.Columns[0].Width = m_cINTADJUSTEDCOLUMNWIDTH;
                }
                if (lvwBlack.Items.Count > 15)
                {
                    lvwBlack.Columns[0].Width = m_cINTADJUSTEDCOLUMNWIDTH;
                }
                m_lvwColumnSorter = new ListViewColumnSorterNew();
                // The first category selection waits for the timer tick after Load. That selection
                // starts the first list load on a worker thread. The timer is switched off again
                // in its first tick, so it fires only once.
                TmrInitial.Enabled = true;
                blnLoaded = true;
                txtURL.Focus();
                ProcessUrlFilterPermissions();
                // Entry 12 governs the category filter button here, with the same role rules as
                // EnableAllControls.
                if (BCAddin.strBCPermissions.Length > 0)
                {
                    intAndroidenable = Convert.ToInt32(BCAddin.strBCPermissions[12].ToString());
                }
                if (BCAddin.intBCOperatorId != 0)
                {
                    if (BCAddin.intBCOperatorRole == 1)
                    {
                        if (intAndroidenable == 1)
                        {
                            blnEnable = true;
                        }
                        else
                        {
                            blnEnable = false;
                        }
                    }
                    else
                    {
                        blnEnable = true;
                    }
                }
                else
                {
                    blnEnable = true;
                }


                if (Config.g_blnCategoryFilterLicense)
                {
                    if (Owner != null)
                    {
                        if (Owner.Name == "frmCategoryFilter")
                        {
                            btnCategoryFilter.Enabled = false;
                        }
                        else if (blnEnable)
                        {
                            btnCategoryFilter.Enabled = true;
                        }
                    }
                    else if (blnEnable)
                    {
                        btnCategoryFilter.Enabled = true;
                    }

                }
                // The HTTPS mode is read for the console's current group id, not for
                // m_intURLGroup.
                setHTTPSStatus(BCAddin.intConsoleGroupId);
            }
            catch (System.Exception excep)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
            }
            finally
            {
                // This runs in finally, after permissions may have enabled Add. Add therefore
                // always starts disabled with the empty text box, and only txtURL_TextChanged
                // turns it on again.
                btnAdd.Enabled = false;
            }
        }
        /// <summary>
        /// To set HTTPS filter status
        /// </summary>
        /// <param name="GroupId">Indicate group id</param>
        private void setHTTPSStatus(int GroupId)
        {
            obviTor objParam = null;
            ExecuteQueries objDB = null;
            DataTable objDt = new DataTable();
            try
            {
                objParam = new obviTor();
                objDB = new ExecuteQueries();

                objParam.InsertParam("@GROUP_ID", GroupId.ToString());
                objParam.InsertParam("@BC_MODE", "0");

                objDt = objDB.SearchStoredProcedureDataTable("HTTPS_GET_MODE_BC", objParam) ;
                // Mode 0 shows "Simple" and any other value shows "Advanced". The link text also
                // picks the tooltip in lnkStatus_MouseHover. An empty result throws on Rows[0],
                // and the designer text "Simple" remains.
                if (Convert.ToInt16(objDt.Rows[0]["HTTPS_FILTER_MODE"]) == 0)
                {
                    LabelText = "Simple";
                }
                else
                {
                    LabelText = "Advanced";
                }
            }
            catch (System.Exception excep)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
            }
 
        }

        /// <summary>
        /// The HTTPS link text, which both setHTTPSStatus and lnkStatus_MouseHover rely on.
        /// </summary>
        public string LabelText
        {
            get { return lnkStatus.Text; }
            set { lnkStatus.Text = value; }
        }
        /// <summary>
        /// To disable all controls
        /// </summary>
        public void disableButtons()
        {
            try
            {
                txtURL.Enabled = false;
                btnAdd.Enabled = false;
                btnRemove.Enabled = false;
                btnMoveTo.Enabled = false;
                btnMoveBack.Enabled = false;
                btnImpWhite.Enabled = false;
                btnImpBlack.Enabled = false;
                btnExpWhite.Enabled = false;
                btnExpBlack.Enabled = false;
                tabUrl.Enabled = false;
                TabBW.Enabled = false;
                cmbCategory.Enabled = false;
                chkEnable.Enabled = false;
            }
            catch (System.Exception excep)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
            }
        }

        /// <summary>
        /// To fill available category
        /// </summary>
        public void fillCategory()
        {
            DataTable objtable = new DataTable();
            try
            {
                objtable = m_objURL.getCategory();
                // The list is cleared even if the query returns null, which leaves no categories
                // and later disables the dialog.
                cmbCategory.Items.Clear();
                if (objtable != null)
                {
                    for (int intRow = 0; intRow < objtable.Rows.Count; intRow++)
                    {
                        // Each item carries the category id as its value. cmbCategory.Sorted is
                        // set afterwards, so index 0 in the tick is the first category by name.
                        cmbCategory.Items.Add(new ComboItem(Convert.ToInt32(objtable.Rows[intRow]["URL_CATEGORY_ID"]), objtable.Rows[intRow]["CATEGORY_NAME"].ToString()));
                    }
                }
                cmbCategory.Sorted = true;

            }
            catch (System.Exception excep)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
            }
        }

        /// <summary>
        /// To determine url filter status
        /// </summary>
        private void decideURLfilterStatus()
        {
            int intURLstatus = 0;
            try
            {
                intURLstatus = m_objURL.getURLfilterState(m_intURLGroup);
                // A state of 0 means off and any other value means on.
                if (intURLstatus == 0)
                {
                    chkEnable.Checked = false;
                }
                else
                {
                    chkEnable.Checked = true;
                }
            }
            catch (System.Exception excep)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
            }
        }

        /// <summary>
        /// To get URL list item
        /// </summary>
        /// <param name="strUrl">Indicates URL name</param>
        /// <returns>ListViewItem</returns>
        private ListViewItem UrlListItem(string strUrl)
        {
            try
            {
                // Matching is exact and case-sensitive on the item text. The first match is
                // returned, or null if there is none or an exception occurs.
                foreach (ListViewItem item in lvwURL.Items)
                {
                    if (item.Text == strUrl)
                    {
                        return item;
                    }
                }
                return null;
            }
            catch (System.Exception excep)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
                return null;
            }
        }

        /// <summary>
        /// Actions to perform while form closing
        /// </summary>
        /// <param name="sender">Object which raised the event</param>
        /// <param name="e">Event occurred argument</param>
        private void frmURLfilter_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Changes that were made but not applied are pushed to clients on close. Apply
                // clears m_blnRemove, so a change is not sent twice.
                if (m_blnRemove)
                {
                    BCAddin.SendMessageToConsole(BCDataProcess.getCommandData(m_intURLGroup.ToString(), "0", "URL", BCAddin.intConsoleGroupType, BCAddin.strConsoleObjectName));
                    m_blnRemove = false;
                }
            }
            catch (System.Exception excep)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
            }
        }


        /// <summary>
        /// To sort list
        /// </summary>
        /// <param name="sender">Object with raised the event</param>
        /// <param name="e">Event occurred argument</param>
        private void sortList(object sender, ColumnClickEventArgs e)
        {
            ListView lview = (ListView)sender;

            // All three lists share one sorter, and each list has only column 0. Once SortColumn
            // is 0, a header click on any list reverses the order last used by any list.
            try
            {
                // Determine whether the column is the same as the last column clicked.
                if (e.Column == m_lvwColumnSorter.SortColumn)
                {
                    // Reverse the current sort direction for this column.
                    if (m_lvwColumnSorter.Order == SortOrder.Ascending)
                    {
                        m_lvwColumnSorter.Order = SortOrder.Descending;
                    }
                    else
                    {
                        m_lvwColumnSorter.Order = SortOrder.Ascending;
                    }
                }
                else
                {
                    // Set the column number that is to be sorted; default to ascending.
                    m_lvwColumnSorter.SortColumn = e.Column;
                    m_lvwColumnSorter.Order = SortOrder.Ascending;
                }

                // Perform the sort with these new sort options.
                lview.Sort();
            }
            catch (System.Exception excep)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
                MessageBox.Show(excep.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Actions to perform on tick event
        /// </summary>
        /// <param name="sender">Object which raised the event</param>
        /// <param name="e">Event occured argument</param>
        private void TmrInitial_Tick(object sender, EventArgs e)
        {
            try
            {
                // Disable first so the tick runs once only.
                TmrInitial.Enabled = false;
                // An empty category list leaves m_blnValidCat false and most controls disabled. No
                // list is loaded, because SelectedIndexChanged never fires.
                if (cmbCategory.Items.Count > 0)
                {
                    cmbCategory.SelectedIndex = 0;
                }
                else
                {
                    m_blnValidCat = false;
                    disableButtons();
                }
                // Permissions are applied again because disableButtons may have turned off buttons
                // that the rights allow.
                ProcessUrlFilterPermissions();
            }
            catch (System.Exception excep)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
                MessageBox.Show(excep.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Actions to perform on key down
        /// </summary>
        /// <param name="sender">Object which raised the event</param>
        /// <param name="e">Event occured argument</param>
        private void frmURLfilter_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Escape)
                {
                    Close();
                }
            }
            catch (System.Exception excep)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
            }
        }

        /// <summary>
        /// Actions to perform on remove menu click
        /// </summary>
        /// <param name="sender">Object which raised the event</param>
        /// <param name="e">Event occured argument</param>
        private void mnuRemove_Click(object sender, EventArgs e)
        {
            try
            {
                btnRemove_Click(sender, e);
            }
            catch (System.Exception excep)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
            }
        }


        private delegate void DisableControls();

        private delegate void EnableControls();

        /// <summary>
        /// Actions to perform on load category
        /// </summary>
        private void LoadCategory()
        {
            VisLoading ProcessVisLoad = null;
            inVisLoading ProcessInLoad = null;
            DisplayDelegate ProcessURLDis = null;
            DisableControls ProcessDisControls = null;
            EnableControls ProcessEnableControls = null;

            try
            {
                // The count is shared by ref across every list loaded below. Progress therefore
                // follows the combined total. For example, 250 shared URLs and then 30 blocked
                // URLs show updates at 100 and 200 only.
                m_intTotalURLcount = 0;
                ProcessVisLoad = new VisLoading(makePanelVisible);
                ProcessInLoad = new inVisLoading(makePanelInVisible);
                ProcessDisControls = new DisableControls(DisableAllControls);
                ProcessEnableControls = new EnableControls(EnableAllControls);
                ProcessURLDis = new DisplayDelegate(DisplayStatusMessage);

                // The disable, panel and status steps run only when this is on a worker thread,
                // which is how cmbCategory_SelectedIndexChanged starts it. Called on the UI
                // thread, they are skipped.
                if (Config.g_frmURLFilter != null && Config.g_frmURLFilter.InvokeRequired)
                {
                    Config.g_frmURLFilter.Invoke(ProcessDisControls);
                    Config.g_frmURLFilter.Invoke(ProcessVisLoad);
                    Config.g_frmURLFilter.Invoke(ProcessURLDis, new object[] { "Loading URLs... " });
                }
                m_blnURLload = true;
                if (!blnCustom)
                {
                    // Each later list is loaded only when the previous call returned true. A
                    // cancelled blocked-list load therefore skips the allowed list.
                    if (getURLs(ref btnCancel, ref lblURLcount, ref m_intTotalURLcount, ref lvwURL, m_intURLGroup, Convert.ToInt32(((ComboItem)cmbCategory.SelectedItem).Value)))
                    {
                        if (getBlacklist(ref btnCancel, ref lblURLcount, ref m_intTotalURLcount, ref lvwBlack, m_intURLGroup, Convert.ToInt32(((ComboItem)cmbCategory.SelectedItem).Value)))
                        {
                            getWhiteList(ref btnCancel, ref lblURLcount, ref m_intTotalURLcount, ref lvwWhite, m_intURLGroup, Convert.ToInt32(((ComboItem)cmbCategory.SelectedItem).Value));
                        }
                    }
                }
                else
                {
                    // In custom mode, the shared list is loaded by scheduler id, then the one
                    // remaining target list from the same custom procedure. Type 0 fills the
                    // allowed list and type 1 fills the blocked list.
                    if (!blnBlocked)
                    {
                        if (getCustomURLlist(ref lblURLcount, ref m_intTotalURLcount, ref Config.g_frmURLFilter.lvwURL, m_intCustomSCHid))
                        {
                            getCustomAllowedList(ref lblURLcount, ref m_intTotalURLcount, ref Config.g_frmURLFilter.lvwWhite, m_intCustomSCHid, 0);
                        }
                    }
                    else
                    {
                        if (getCustomURLlist(ref lblURLcount, ref m_intTotalURLcount, ref Config.g_frmURLFilter.lvwURL, m_intCustomSCHid))
                        {
                            getCustomAllowedList(ref lblURLcount, ref m_intTotalURLcount, ref Config.g_frmURLFilter.lvwBlack, m_intCustomSCHid, 1);
                        }
                    }
                }
                if (Config.g_frmURLFilter != null && Config.g_frmURLFilter.InvokeRequired)
                {

                    Config.g_frmURLFilter.Invoke(ProcessInLoad);
                    Config.g_frmURLFilter.Invoke(ProcessEnableControls);
                }
            }
            catch (System.Exception excep)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
                MessageBox.Show(excep.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                ProcessVisLoad = null;
                ProcessInLoad = null;
                ProcessURLDis = null;
                ProcessDisControls = null;
                ProcessEnableControls = null;
            }
        }
        /// <summary>
        /// To get url list
        /// </summary>
        /// <param name="btnCancel">Indicate cancel button</param>
        /// <param name="lblURLStatus">Indicate url status label</param>
        /// <param name="intURLcount">Indicate url count</param>
        /// <param name="lvwURLbox">Indicate url listview</param>
        /// <param name="intGroupTag">Indicate group id</param>
        /// <param name="intCategory">Indicate category id</param>
        /// <returns>Status</returns>
        public bool getURLs(ref Button btnCancel, ref Label lblURLStatus, ref int intURLcount, ref MyListView lvwURLbox, int intGroupTag, int intCategory)
        {
            bool blnStatus = true;
            obviTor objParam = null;
            DataTable ObjURLList = new DataTable();
            addDelegate ProcessAdd = null;
            DisplayDelegate ProcessURLDis = null;
            SetColumsWidthURlList ProcessWidth = null;

            try
            {
                ProcessAdd = new addDelegate(Config.g_frmURLFilter.lvwURL.Items.Add);
                ProcessURLDis = new DisplayDelegate(DisplayStatusMessage);
                VisLoading ProcessVisLoad = new VisLoading(makePanelVisible);
                inVisLoading ProcessInLoad = new inVisLoading(makePanelInVisible);
                ProcessWidth = new SetColumsWidthURlList(SetColumnWidth_URLList);
                
                objDB = new ExecuteQueries();
                objParam = new obviTor();

                objParam.InsertParam("@GROUP_ID", Convert.ToString(intGroupTag));
                objParam.InsertParam("@CATEGORY_ID", Convert.ToString(intCategory));
                ObjURLList = objDB.SearchStoredProcedureDataTable("URL_GET_TABLE_BC", objParam);
                if (ObjURLList != null)
                {
                    for (int intRow = 0; intRow < ObjURLList.Rows.Count; intRow++)
                    {
                        // A row is added only when this runs off the UI thread, because the add
                        // sits inside the InvokeRequired test. Called on the UI thread, this loop
                        // adds nothing and the count does not move. Once Cancel clears
                        // m_blnURLload, the remaining rows are skipped but still iterated.
                        if (m_blnURLload)
                        {
                            if (lvwURLbox.InvokeRequired)
                            {
                                lvwURLbox.Invoke(ProcessAdd, new object[] { ObjURLList.Rows[intRow]["URL"].ToString(), 2 });
                                intURLcount++;
                                // Progress updates fall on multiples of 100 of the running total.
                                // For example, the 100th and 200th rows trigger an update, but the
                                // 150th does not.
                                if (intURLcount % m_cINTURLLIMIT == 0)
                                {
                                    lvwURLbox.Invoke(ProcessURLDis, new object[] { "Loading URLs... " + intURLcount.ToString() });
                                }
                            }
                        }
                        
                    }
                }
                if (lvwURLbox.InvokeRequired)
                {
                    lvwURLbox.Invoke(ProcessWidth);
                }
            }
            catch (System.Exception excep)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
            }
            finally
            {
                objDB = null;
                objParam = null;
                ProcessAdd = null;
                ProcessURLDis = null;
                ProcessWidth = null;
            }

            return blnStatus;
        }
        /// <summary>
        /// To get blacklist
        /// </summary>
        /// <param name="btnCancel">Indicate cancel button</param>
        /// <param name="lblURLStatus">Indicate url label</param>
        /// <param name="intURLcount">Indicate url count</param>
        /// <param name="lvwURLbox">Indicate category id</param>
        /// <param name="intGroupTag">Indicate group id</param>
        /// <param name="intCategory">Indicate category id</param>
        /// <returns>status</returns>
        public bool getBlacklist(ref Button btnCancel, ref Label lblURLStatus, ref int intURLcount, ref MyListView lvwURLbox, int intGroupTag, int intCategory)
        {
            bool blnStatus = true;
            DataTable ObjBlackList = new DataTable();
            obviTor objParam;
            addDelegate ProcessAdd = null;
            DisplayDelegate ProcessURLDis = null;
            SetColumsWidthBlackList ProcessWidth = null;

            try
            {

                ProcessAdd = new addDelegate(Config.g_frmURLFilter.lvwBlack.Items.Add);
                ProcessURLDis = new DisplayDelegate(DisplayStatusMessage);
                VisLoading ProcessVisLoad = new VisLoading(makePanelVisible);
                inVisLoading ProcessInLoad = new inVisLoading(makePanelInVisible);
                ProcessWidth = new SetColumsWidthBlackList(SetColumnWidth_BlockedList);

                objDB = new ExecuteQueries();
                objParam = new obviTor();

                objParam.InsertParam("@GROUP_ID", Convert.ToString(intGroupTag));
                objParam.InsertParam("@CATEGORY_ID", Convert.ToString(intCategory));
                ObjBlackList = objDB.SearchStoredProcedureDataTable("GROUP_GET_BLACKLIST_BC", objParam);
                if (ObjBlackList != null)
                {
                    for (int intRow = 0; intRow < ObjBlackList.Rows.Count; intRow++)
                    {
                        if (m_blnURLload)
                        {
                            if (lvwURLbox.InvokeRequired)
                            {
                                lvwURLbox.Invoke(ProcessAdd, new object[] { ObjBlackList.Rows[intRow]["URL"].ToString(), 1 });
                                intURLcount++;
                                if (intURLcount % m_cINTURLLIMIT == 0)
                                {
                                    lvwURLbox.Invoke(ProcessURLDis, new object[] { "Loading URLs... " + intURLcount.ToString() });
                                }
                            }
                            // The loop breaks only when input was pending, so DoEvents has just
                            // run, and that pumping let a Cancel click clear m_blnURLload. Without
                            // pending input the loop keeps iterating, but the m_blnURLload check
                            // at its top skips every remaining row.
                            if (checkInput() && !m_blnURLload)
                            {
                                blnStatus = false;
                                break;
                            }
                        }
                    }
                }
                if (lvwURLbox.InvokeRequired)
                {
                    lvwURLbox.Invoke(ProcessWidth);
                }
            }
            catch (System.Exception excep)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
            }
            finally
            {
                objDB = null;
                objParam = null;
                ProcessAdd = null;
                ProcessURLDis = null;
                ProcessWidth = null;
            }
            return blnStatus;
        }

        /// <summary>
        /// To get custom url list
        /// </summary>
        /// <param name="lblURLStatus">Indicate url label</param>
        /// <param name="intURLcount">Indicate url count</param>
        /// <param name="lvwURLbox">Indicate url listview</param>
        /// <param name="intSchid">Indicate scheduler id</param>
        /// <returns>status</returns>
        public bool getCustomURLlist(ref Label lblURLStatus, ref int intURLcount, ref MyListView lvwURLbox, int intSchid)
        {
            bool blnStatus = true;
            DataTable ObjURLList = new DataTable();
            obviTor objParam;
            addDelegate ProcessAdd = null;
            DisplayDelegate ProcessURLDis = null;
            SetColumsWidthURlList ProcessWidth = null;

            try
            {
                ProcessAdd = new addDelegate(Config.g_frmURLFilter.lvwURL.Items.Add);
                ProcessURLDis = new DisplayDelegate(DisplayStatusMessage);
                VisLoading ProcessVisLoad = new VisLoading(makePanelVisible);
                inVisLoading ProcessInLoad = new inVisLoading(makePanelInVisible);
                ProcessWidth = new SetColumsWidthURlList(SetColumnWidth_URLList);
                
                objDB = new ExecuteQueries();
                objParam = new obviTor();

                objParam.InsertParam("@GROUP_SCHEDULER_ID", Convert.ToString(intSchid));
                ObjURLList = objDB.SearchStoredProcedureDataTable("URL_GET_TABLE_CUSTOM_BC", objParam);
                if (ObjURLList != null)
                {
                    for (int intRow = 0; intRow < ObjURLList.Rows.Count; intRow++)
                    {
                        if (m_blnURLload)
                        {
                            // Unlike the group loaders, this calls Invoke without testing
                            // InvokeRequired. Rows are added whichever thread runs it.
                            lvwURLbox.Invoke(ProcessAdd, new object[] { ObjURLList.Rows[intRow]["URL"].ToString(), 2 });
                            intURLcount++;
                            if (intURLcount % m_cINTURLLIMIT == 0)
                            {
                                lvwURLbox.Invoke(ProcessURLDis, new object[] { "Loading URLs... " + intURLcount.ToString() });
                            }
                            if (checkInput() && !m_blnURLload)
                            {
                                blnStatus = false;
                                break;
                            }
                        }
                    }
                }
                lvwURLbox.Invoke(ProcessWidth);
            }
            catch (System.Exception excep)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
            }
            finally
            {
                objDB = null;
                objParam = null;
                ProcessAdd = null;
                ProcessURLDis = null;
                ProcessWidth = null;
            }
            return blnStatus;
        }

        /// <summary>
        /// To get custom allowed list
        /// </summary>
        /// <param name="lblURLStatus">Indicate url label</param>
        /// <param name="intURLcount">Indicate url count</param>
        /// <param name="lvwURLbox">Indicate url listview</param>
        /// <param name="intSchid">Indicate scheduler id</param>
        /// <param name="intType">Indicate type of list</param>
        /// <returns>Status</returns>
        public bool getCustomAllowedList(ref Label lblURLStatus, ref int intURLcount, ref MyListView lvwURLbox, int intSchid, int intType)
        {
            bool blnStatus = true;
            DataTable ObjURLList = new DataTable();
            obviTor objParam;
            addDelegate ProcessAdd = null;
            DisplayDelegate ProcessURLDis = null;
            SetColumsWidthBlackList ProcessBlacklistWidth = null;
            SetColumsWidthWhiteList ProcessWhitelistWidth = null;
            int intLoadType = 2;

            try
            {
                // intType 0 fills the allowed list with image 0, and any other value fills the
                // blocked list with image 1. The default of 2 is always replaced here.
                if (intType == 0)
                {
                    intLoadType = 0;
                    ProcessAdd = new addDelegate(Config.g_frmURLFilter.lvwWhite.Items.Add);
                    ProcessWhitelistWidth = new SetColumsWidthWhiteList(SetColumnWidth_AllowedList);
                }
                else
                {
                    intLoadType = 1;
                    ProcessAdd = new addDelegate(Config.g_frmURLFilter.lvwBlack.Items.Add);
                    ProcessBlacklistWidth = new SetColumsWidthBlackList(SetColumnWidth_BlockedList);
                }
                ProcessURLDis = new DisplayDelegate(DisplayStatusMessage);
                VisLoading ProcessVisLoad = new VisLoading(makePanelVisible);
                inVisLoading ProcessInLoad = new inVisLoading(makePanelInVisible);
                
                objDB = new ExecuteQueries();
                objParam = new obviTor();

                objParam.InsertParam("@GROUP_SCHEDULER_ID", Convert.ToString(intSchid));
                ObjURLList = objDB.SearchStoredProcedureDataTable("CUSTOM_GET_WHITELIST_BC", objParam);
                if (ObjURLList != null)
                {
                    for (int intRow = 0; intRow < ObjURLList.Rows.Count; intRow++)
                    {
                        if (m_blnURLload)
                        {
                            lvwURLbox.Invoke(ProcessAdd, new object[] { ObjURLList.Rows[intRow]["URL"].ToString(), intLoadType });
                            intURLcount++;
                            if (intURLcount % m_cINTURLLIMIT == 0)
                            {
                                lvwURLbox.Invoke(ProcessURLDis, new object[] { "Loading URLs... " + intURLcount.ToString() });
                            }
                            if (checkInput() && !m_blnURLload)
                            {
                                blnStatus = false;
                                break;
                            }
                        }
                    }
                }
                // The width delegate matches the list filled above.
                if (intType == 0)
                {
                    lvwURLbox.Invoke(ProcessWhitelistWidth);
                }
                else
                {
                    lvwURLbox.Invoke(ProcessBlacklistWidth);
                }
            }
            catch (System.Exception excep)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
            }
            finally
            {
                objDB = null;
                objParam = null;
                ProcessAdd = null;
                ProcessURLDis = null;
                ProcessWhitelistWidth = null;
                ProcessBlacklistWidth = null;
            }
            return blnStatus;
        }

        /// <summary>
        /// To validate url
        /// </summary>
        /// <param name="strURL">Indicate URL</param>
        /// <returns>Return validated URL</returns>
        private String ValidatedURL(string strURL)
        {
            String strValidatedURL = "";
            try
            {

                if (strURL.StartsWith("/") || strURL.StartsWith("//"))
                {
                    if (strURL.StartsWith("//"))
                    {
                        strValidatedURL = strURL.Substring(2, strURL.Length - 2);
                    }
                    else if (strURL.StartsWith("/"))
                    {
                        strValidatedURL = strURL.Substring(1, strURL.Length - 1);
                    }
                }
                else
                {
                    strValidatedURL = strURL;
                }


                if (strValidatedURL.Contains("http://") || strValidatedURL.Contains("https://"))
                {
                    if (strValidatedURL.Contains("http://"))
                    {
                        strValidatedURL = strValidatedURL.Replace("http://", "");
                    }
                    else if (strURL.Contains("https://"))
                    {
                        strValidatedURL = strValidatedURL.Replace("https://", "");
                    }
                }
                if (strValidatedURL.Contains("www"))
                {
                    strValidatedURL = strValidatedURL.Replace("www", "");
                }
            }
            catch (System.Exception excep)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
            }
            return strValidatedURL;
        }

        /// <summary>
        /// To check for pending user input and process it
        /// </summary>
        /// <returns>True if input was pending</returns>
        public bool checkInput()
        {
            bool blnInput = false;
            try
            {
                // GetInputState reports pending mouse or keyboard input. Only then is the queue
                // pumped with DoEvents, so a Cancel click can run.
                if (GetInputState() == 0)
                {
                    blnInput = false;
                }
                else
                {
                    Application.DoEvents();
                    blnInput = true;
                }
            }
            catch (System.Exception excep)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
            }
            return blnInput;
        }

        /// <summary>
        /// To get whitelist
        /// </summary>
        /// <param name="btnCancel">Indicate cancel button</param>
        /// <param name="lblURLStatus">Indicate url label</param>
        /// <param name="intURLcount">Indicate url count</param>
        /// <param name="lvwURLbox">Indicate url listview</param>
        /// <param name="intGroupTag">Indicate group id</param>
        /// <param name="intCategory">Indicate category id</param>
        /// <returns>status</returns>
        public bool getWhiteList(ref Button btnCancel, ref Label lblURLStatus, ref int intURLcount, ref MyListView lvwURLbox, int intGroupTag, int intCategory)
        {
            bool blnStatus = true;
            DataTable ObjWhiteList = new DataTable();
            obviTor objParam;
            addDelegate ProcessAdd = null;
            DisplayDelegate ProcessURLDis = null;
            SetColumsWidthWhiteList ProcessWidth = null;

            try
            {
                ProcessAdd = new addDelegate(Config.g_frmURLFilter.lvwWhite.Items.Add);
                ProcessURLDis = new DisplayDelegate(DisplayStatusMessage);
                VisLoading ProcessVisLoad = new VisLoading(makePanelVisible);
                ProcessWidth = new SetColumsWidthWhiteList(SetColumnWidth_AllowedList);
                inVisLoading ProcessInLoad = new inVisLoading(makePanelInVisible);

                objDB = new ExecuteQueries();
                objParam = new obviTor();

                objParam.InsertParam("@GROUP_ID", Convert.ToString(intGroupTag));
                objParam.InsertParam("@CATEGORY_ID", Convert.ToString(intCategory));
                ObjWhiteList = objDB.SearchStoredProcedureDataTable("GROUP_GET_WHITELIST_BC", objParam);
                if (ObjWhiteList != null)
                {
                    for (int intRow = 0; intRow < ObjWhiteList.Rows.Count; intRow++)
                    {
                        if (m_blnURLload)
                        {
                            if (lvwURLbox.InvokeRequired)
                            {
                                lvwURLbox.Invoke(ProcessAdd, new object[] { ObjWhiteList.Rows[intRow]["URL"].ToString(), 0 });
                                intURLcount++;
                                if (intURLcount % m_cINTURLLIMIT == 0)
                                {
                                    lvwURLbox.Invoke(ProcessURLDis, new object[] { "Loading URLs... " + intURLcount.ToString() });
                                }
                            }
                        }
                    }
                }
                if (lvwURLbox.InvokeRequired)
                {
                    lvwURLbox.Invoke(ProcessWidth);
                }
            }
            catch (System.Exception excep)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
            }
            finally
            {
                objDB = null;
                objParam = null;
                ProcessAdd = null;
                ProcessURLDis = null;
                ProcessWidth = null;
            }
            return blnStatus;
        }

        /// <summary>
        /// To check that valid characters
        /// </summary>
        /// <param name="strInput">Indicate URL to check</param>
        /// <returns>status</returns>
        public static bool IsContainSpecialChar(string strInput)
        {
            // This returns true only when every character falls outside letters, digits and space,
            // so callers reject input made entirely of such characters. For example, "a$" has 1 of
            // 2 characters outside the set and gives false, while "$%" gives true. An empty string
            // gives true, because both counts are 0. Each character is trimmed before matching, so
            // a space becomes "" and matches the pattern. A null input gives false.
            bool blnStatus = false;
            int intLength, intRecLength;
            try
            {
                if (strInput == null)
                    return blnStatus;

                intLength = Convert.ToInt32(strInput.Length);
                intRecLength = 0;

                Regex objRegEx = new Regex("^[a-zA-Z0-9 ]*$");
                for (int intRow = 0; intRow < intLength; intRow++)
                {

                    if (!objRegEx.IsMatch(strInput[intRow].ToString().Trim()))
                    {
                        intRecLength++;
                    }
                }
                if (intLength == intRecLength)
                {
                    blnStatus = true;
                }
            }
            catch (System.Exception excep)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
            }
            return blnStatus;
        }

        /// <summary>
        /// Actions to perform on add button click
        /// </summary>
        /// <param name="sender">Object which raised the event</param>
        /// <param name="e">Event occured argument</param>
        private void btnAdd_Click(object sender, EventArgs e)
        {

            String strURL = "";
            String strStatus = "";
            try
            {
                txtURL.Text = txtURL.Text.Replace(" ", "");
                if (txtURL.Text.Trim() == "")
                {
                    MessageBox.Show("Please type in URL that you want to add to the list.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtURL.SelectAll();
                    txtURL.Focus();
                    return;

                }
                // Input made only of letters, digits and spaces passes this check. Input made
                // entirely of other characters is rejected.
                if(IsContainSpecialChar(txtURL.Text.Trim()))
                {
                    MessageBox.Show("URL contains characters which are not allowed. Characters which are not allowed include ``~!#$%^&*()=+[]©{}®|;:'<>?,_\"", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtURL.Focus();
                    return;
                }

                // Wildcards are dropped, not rejected. For example, "*.site.com" is checked as
                // ".site.com".
                if (txtURL.Text.ToString().Trim().Contains("*"))
                {
                    txtURL.Text = txtURL.Text.ToString().Replace("*", "").Trim();
                }

                strURL = ValidatedURL(txtURL.Text.ToLower().Trim());
                if (strURL.Trim() == "")
                {
                    MessageBox.Show("Please enter a valid URL.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtURL.SelectAll();
                    txtURL.Focus();
                    return;
                }

                // An apostrophe counts only after the first character. txtURL_KeyPress also blocks
                // typing one.
                if (strURL.IndexOf("'") > 0)
                {
                    MessageBox.Show("Please enter a valid URL.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    txtURL.SelectAll();
                    txtURL.Focus();
                    return;
                }
                // Exactly 100 characters is accepted. 101 or more is rejected.
                if (strURL.Length > 100)
                {
                    MessageBox.Show("URL length should be less than 100.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtURL.SelectAll();
                    txtURL.Focus();
                    return;
                }

                lvwURL.SelectedItems.Clear();
                // An empty status means the URL was stored. Any other value is reported as a
                // duplicate, and nothing is added to the view.
                strStatus = m_objURL.insertURL(strURL, Convert.ToInt32(((ComboItem)cmbCategory.SelectedItem).Value));
                if (strStatus == "")
                {
                    // Image 2 marks shared-list entries. In ilsURL, 0 is allowed, 1 is blocked and
                    // 2 is the plain URL icon.
                    ListViewItem objItemAdd = new ListViewItem(strURL, 2);
                    lvwURL.Items.Add(objItemAdd);
                    // The sorter is attached only for this one sort. That places the new URL in
                    // order, then later adds are not re-sorted.
                    lvwURL.ListViewItemSorter = m_lvwColumnSorter;
                    lvwURL.Sort();
                    lvwURL.ListViewItemSorter = null;
                    objItemAdd.Selected = true;
                    objItemAdd.EnsureVisible();
                    if (lvwURL.Items.Count > 15)
                    {
                        lvwURL.Columns[0].Width = m_cINTADJUSTEDCOLUMNWIDTH;
                    }

                    txtURL.Text = "";
                    txtURL.Focus();
                }
                else
                {
                    MessageBox.Show("This URL already exists.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    // Add stays off after a duplicate until the text changes again.
                    btnAdd.Enabled = false;
                    txtURL.SelectAll();
                    txtURL.Focus();
                }

            }
            catch (System.Threading.ThreadAbortException)
            {
            }
            catch (System.Threading.ThreadInterruptedException)
            {
            }
            catch (System.Exception excep)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
                // These two HRESULT values are treated as the group or computer having been
                // removed. The user is told to refresh the console, and every other error is shown
                // with its code.
                if (System.Runtime.InteropServices.Marshal.GetHRForException(excep) == -2147467262 || System.Runtime.InteropServices.Marshal.GetHRForException(excep) == -2147024809)
                {
                    MessageBox.Show("The group/computer you are trying to access is removed. Please refresh the console.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                    MessageBox.Show(System.Runtime.InteropServices.Marshal.GetHRForException(excep) + ": " + excep.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// To remove url
        /// </summary>
        /// <param name="strURLval">Indicates URL name</param>
        /// <returns>Status</returns>
        public bool removeURL(string strURLval)
        {
            bool blnRemove = false;
            obviTor objParam;
            try
            {
                objDB = new ExecuteQueries();
                objParam = new obviTor();

                objParam.InsertParam("@URL", Convert.ToString(strURLval));

                int intRetValue = Convert.ToInt32(objDB.ExecuteStoredProcedureScalar("URL_TABLE_REMOVE_BC", objParam));

                // Only a scalar of 1 or more counts as success. A failure or exception returns
                // false and leaves the list item in place.
                if (intRetValue >= 1)
                {
                    blnRemove = true;
                }
            }
            catch (System.Exception excep)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
            }
            finally
            {
                objDB = null;
                objParam = null;
            }
            return blnRemove;
        }

        /// <summary>
        /// To remove url list
        /// </summary>
        private static void RemoveURLs()
        {
            SetColumsWidthURlList ProcessWidth = null;
            DisplayDelegate ProcessURLDis = null;
            System.Collections.ArrayList strselectedURLs;
            lvwURLsCollection ProcessLVW = null;
            RemListItem ProcessRemItem = null;
            VisLoading ProcessVisLoad = null;
            inVisLoading ProcessInLoad = null;
            DisableControls ProcessDisControls = null;
            EnableControls ProcessEnableControls = null;
            string strURL = "";

            try
            {
                ProcessWidth = new SetColumsWidthURlList(SetColumnWidth_URLList);
                ProcessRemItem = new RemListItem(RemoveListItem);

                ProcessLVW = new lvwURLsCollection(GetSelectedURLs);

                // The selection is read on the UI thread through Invoke before any work starts.
                // URLs selected later are not included.
                strselectedURLs = (System.Collections.ArrayList)Config.g_frmURLFilter.lvwURL.Invoke(ProcessLVW);

                Config.g_frmURLFilter.m_intTotalURLcount = 0;
                ProcessVisLoad = new VisLoading(makePanelVisible);
                ProcessInLoad = new inVisLoading(makePanelInVisible);
                ProcessDisControls = new DisableControls(DisableAllControls);
                ProcessEnableControls = new EnableControls(EnableAllControls);
                ProcessURLDis = new DisplayDelegate(DisplayStatusMessage);

                if (Config.g_frmURLFilter != null && Config.g_frmURLFilter.InvokeRequired)
                {
                    Config.g_frmURLFilter.Invoke(ProcessDisControls);
                    Config.g_frmURLFilter.Invoke(ProcessVisLoad);
                    Config.g_frmURLFilter.Invoke(ProcessURLDis, new object[] { "Removing URLs... " });
                }
                Config.g_frmURLFilter.m_blnURLload = true;
                for (int intArrayIndex = 0; intArrayIndex <= strselectedURLs.Count - 1; intArrayIndex++)
                {

                    if (Config.g_frmURLFilter.m_blnURLload && strselectedURLs[intArrayIndex].ToString() != "")
                    {
                        strURL = strselectedURLs[intArrayIndex].ToString();

                        // A URL leaves the view only when the database reports at least one
                        // removed row. A failed removal stays listed but still counts toward
                        // progress.
                        if (Config.g_frmURLFilter.removeURL(strURL))
                        {
                            if (Config.g_frmURLFilter.lvwURL.InvokeRequired)
                            {
                                Config.g_frmURLFilter.lvwURL.Invoke(ProcessRemItem, new object[] { strselectedURLs[intArrayIndex].ToString() });
                            }
                        }
                        Config.g_frmURLFilter.m_intTotalURLcount++;
                        if (Config.g_frmURLFilter.m_intTotalURLcount % m_cINTURLLIMIT == 0)
                        {
                            if (Config.g_frmURLFilter.lvwWhite.InvokeRequired)
                            {
                                Config.g_frmURLFilter.lvwWhite.Invoke(ProcessURLDis, new object[] { "Removing URLs... " + Config.g_frmURLFilter.m_intTotalURLcount.ToString() });
                            }
                        }
                        if (Config.g_frmURLFilter.checkInput() && !Config.g_frmURLFilter.m_blnURLload)
                        {
                            break;
                        }
                    }
                }
                if (Config.g_frmURLFilter.lvwURL.InvokeRequired)
                {
                    Config.g_frmURLFilter.lvwURL.Invoke(ProcessWidth);
                }
                // After a removal, a user role other than 0 or -1 that lacks the trusted-sites
                // operation loses Add. Every other case re-applies the normal permission rules.
                if (Config.g_INTUSERROLE != 0 && Config.g_INTUSERROLE != -1)
                {
                    operations objOperations = new operations();
                    if (!objOperations.allowOperation(Config.g_INTOPERATOR, Convert.ToInt32(Config.eOPERATIONCODE.CMC_TRUSTED_SITES)))
                    {
                        Config.g_frmURLFilter.btnAdd.Enabled = false;
                    }
                    else
                    {
                        Config.g_frmURLFilter.ProcessUrlFilterPermissions();
                    }
                }
                else
                {
                    Config.g_frmURLFilter.ProcessUrlFilterPermissions();
                }
                if (Config.g_frmURLFilter != null && Config.g_frmURLFilter.InvokeRequired)
                {
                    Config.g_frmURLFilter.Invoke(ProcessInLoad);
                    Config.g_frmURLFilter.Invoke(ProcessEnableControls);
                }
            }
            catch (System.Threading.ThreadAbortException)
            {
            }
            catch (System.Threading.ThreadInterruptedException)
            {
            }
            catch (System.Exception excep)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
            }
            finally
            {
                ProcessVisLoad = null;
                ProcessInLoad = null;
                ProcessURLDis = null;
                ProcessDisControls = null;
                ProcessEnableControls = null;
                ProcessWidth = null;
                strselectedURLs = null;
                ProcessLVW = null;
                ProcessRemItem = null;
            }
        }

        /// <summary>
        /// Actions to perform on remove button click
        /// </summary>
        /// <param name="sender">Object which raised the event</param>
        /// <param name="e">Event occured argument</param>
        private void btnRemove_Click(object sender, EventArgs e)
        {
            try
            {
                if (lvwURL.SelectedItems.Count != 0)
                {
                    // Removal from this shared list is not limited to this group, as the prompt
                    // tells the user.
                    DialogResult dlgResult = MessageBox.Show("Are you sure you want to delete the URL(s)?" + Environment.NewLine + "This URL will be removed for all group filters.", Config.g_cSTRMSGTITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dlgResult == DialogResult.Yes)
                    {
                        // The flag is reset so a previous Cancel does not stop this removal at
                        // once.
                        m_blnURLload = true;
                        // The removal runs on a worker thread so Cancel and the progress panel
                        // stay responsive.
                        threadUser = new Thread(new System.Threading.ThreadStart(RemoveURLs));
                        threadUser.Start();
                    }
                }
                else
                {
                    MessageBox.Show("Please select the URL that you want to delete!", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            catch (System.Threading.ThreadAbortException)
            {
            }
            catch (System.Threading.ThreadInterruptedException)
            {
            }
            catch (System.Exception excep)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
                // These two HRESULT values mean the target group or computer is treated as
                // removed, so the dialog closes after the message.
                if (System.Runtime.InteropServices.Marshal.GetHRForException(excep) == -2147467262 || System.Runtime.InteropServices.Marshal.GetHRForException(excep) == -2147024809)
                {
                    MessageBox.Show("The group/computer you are trying to access is removed. Please refresh the console.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Close();
                }
                else
                {
                    MessageBox.Show(excep.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }

        }

        /// <summary>
        /// Actions to perform on url text box enter
        /// </summary>
        /// <param name="sender">Object which raised the event</param>
        /// <param name="e">Event occured argument</param>
        private void txtURL_Enter(object sender, EventArgs e)
        {
            try
            {
                if (txtURL.Text != null)
                    txtURL.SelectAll();
            }
            catch (System.Exception excep)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
            }
        }

        /// <summary>
        /// Actions to perform on url text box key down
        /// </summary>
        /// <param name="sender">Object which raised the event</param>
        /// <param name="e">Event occured argument</param>
        private void txtURL_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Control && e.KeyCode == Keys.A)
                {
                    e.Handled = true;
                    txtURL.SelectAll();
                }
            }
            catch (System.Exception excep)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
            }
        }

        /// <summary>
        /// Actions to perform on import blocklist button click
        /// </summary>
        /// <param name="sender">Object which raised the event</param>
        /// <param name="e">Event occured argument</param>
        private void btnImpBlack_Click(object sender, EventArgs e)
        {
            ClearURLText ProcessClearURLText = null;
            try
            {
                ProcessClearURLText = new ClearURLText(ClearURLTextBox);
                OFD.Filter = "Text Files|*.txt";
                OFD.Title = "Select a Text File";
                if (OFD.ShowDialog() == DialogResult.OK)
                {
                    // The counter and the cancel flag are reset before each import.
                    m_intTotalURLcount = 0;
                    m_blnURLload = true;
                    if (Config.g_frmURLFilter != null && Config.g_frmURLFilter.InvokeRequired)
                    {
                        Config.g_frmURLFilter.Invoke(ProcessClearURLText);
                    }
                    
                    threadUser = new Thread(new System.Threading.ParameterizedThreadStart(getImportBlockedURLs));
                        threadUser.Start(OFD.FileName.ToString());
                }
            }
            catch (System.Threading.ThreadAbortException)
            {
            }
            catch (System.Threading.ThreadInterruptedException)
            {
            }
            catch (System.Exception excep)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
                m_blnURLload = true;
                if (System.Runtime.InteropServices.Marshal.GetHRForException(excep) == -2147467262 || System.Runtime.InteropServices.Marshal.GetHRForException(excep) == -2147024809)
                {
                    MessageBox.Show("The group/computer you are trying to access is removed. Please refresh the console.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    Close();
                }
                else
                    MessageBox.Show(System.Runtime.InteropServices.Marshal.GetHRForException(excep) + ": " + excep.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            finally
            {
                ProcessClearURLText = null;
                TabBW.Enabled = true;
                tabUrl.Enabled = true;
                btnCopy.Enabled = true;
            }
        }

        /// <summary>
        /// To remove item from lsitview
        /// </summary>
        /// <param name="strUrl">Indicate url</param>
        private static void RemoveListItem(string strUrl)
        {
            try
            {
                foreach (ListViewItem item in Config.g_frmURLFilter.lvwURL.Items)
                {
                    if (item.Text == strUrl)
                    {
                        // Matching is exact and case-sensitive on the item text.
                        item.Remove();
                    }
                }
            }
            catch (System.Exception excep)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
            }
        }

        /// <summary>
        /// To remove item from whitelist
        /// </summary>
        /// <param name="strUrl">Indicate url</param>
        private static void RemoveWhiteListItem(string strUrl)
        {
            try
            {
                foreach (ListViewItem item in Config.g_frmURLFilter.lvwWhite.Items)
                {
                    if (item.Text == strUrl)
                    {
                        item.Remove();
                    }
                }
            }
            catch (System.Exception excep)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
            }
        }

        /// <summary>
        /// To remove item from blacklist
        /// </summary>
        /// <param name="strUrl">Indicate url</param>
        private static void RemoveBlackListItem(string strUrl)
        {
            try
            {
                foreach (ListViewItem item in Config.g_frmURLFilter.lvwBlack.Items)
                {
                    if (item.Text == strUrl)
                    {
                        item.Remove();
                    }
                }
            }
            catch (System.Exception excep)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
            }
        }

        /// <summary>
        /// To import allowed url list
        /// </summary>
        /// <param name="objFileName">Indicates file name</param>
        private static void getImportAllowedURLs(object objFileName)
        {
            System.Collections.ArrayList strURls = null;
            string[] strValidURL = null;
            addDelegate ProcessAdd = null;
            DisplayDelegate ProcessURLDis = null;
            VisLoading ProcessVisLoad = null;
            inVisLoading ProcessInLoad = null;
            CheckListItem ProcessChkItem = null;
            RemListItem ProcessRemItem = null;
            ShowMessages ProcessMessage = null;
            DisableControls ProcessDisControls = null;
            EnableControls ProcessEnableControls = null;
            StreamReader objSR = null;
            ListViewItem objItem = null;
            bool blnRetInvalidURL = false;
            bool blnInsert = false;
            bool blnTouched = false;
            int intURLreadCount = m_cINTURLLIMIT;
            string strFile = "";
            string strURL;
            String strValidatedURL;
            int intSize = 0;
            string strStatus = "";
            EnableApplyToClients ProcessApply = null;
            lvwSortDel ProcessSort = null;
            SetColumsWidthWhiteList ProcessWidth = null;
            string strMsg = "";
            try
            {
                // Runs on a worker thread. The dialog is reached only through
                // Config.g_frmURLFilter, so that reference must point to this open dialog. The
                // file is parsed into strURls first and inserted afterwards.
                strURls = new System.Collections.ArrayList();
                strFile = Convert.ToString(objFileName);
                ProcessAdd = new addDelegate(Config.g_frmURLFilter.lvwWhite.Items.Add);
                ProcessURLDis = new DisplayDelegate(DisplayStatusMessage);
                ProcessVisLoad = new VisLoading(makePanelVisible);
                ProcessInLoad = new inVisLoading(makePanelInVisible);
                ProcessChkItem = new CheckListItem(UrlListItemCheck);
                ProcessRemItem = new RemListItem(RemoveListItem);
                ProcessMessage = new ShowMessages(ShowMessage);
                ProcessDisControls = new DisableControls(DisableAllControls);
                ProcessEnableControls = new EnableControls(EnableAllControls);
                ProcessApply = new EnableApplyToClients(EnableApply);
                ProcessSort = new lvwSortDel(lvwSort);
                ProcessWidth = new SetColumsWidthWhiteList(SetColumnWidth_AllowedList);

                // The panel, the control lock and the first status appear only when this runs off
                // the UI thread. btnImpWhite_Click always starts it on a new thread.
                if (Config.g_frmURLFilter != null && Config.g_frmURLFilter.InvokeRequired)
                {
                    Config.g_frmURLFilter.Invoke(ProcessVisLoad);
                    Config.g_frmURLFilter.Invoke(ProcessDisControls);
                    Config.g_frmURLFilter.lvwWhite.Invoke(ProcessURLDis, new object[] { "Importing URLs... " });
                }
                if (strFile != "")
                {
                    objSR = new StreamReader(strFile.Trim());
                    while ((strURL = objSR.ReadLine()) != null)
                    {
                        // Each line is lower-cased and all spaces are removed before splitting, so
                        // "A.com, B.com" becomes "a.com,b.com" and yields "a.com" and "b.com". A
                        // trailing comma leaves an empty piece. Later validation reduces it to ""
                        // and skips it.
                        strURL = strURL.ToLower().Replace(" ", "");
                        if (strURL.Contains(",") || strURL.Contains(","))
                        {
                            // A line longer than 100 characters keeps only its first 99. For
                            // example, a 150-character line becomes 99 characters before it is
                            // split.
                            if (strURL.Length > 100)
                            {
                                strURL = strURL.Substring(0, 99);
                            }
                           
                            strURL = strURL.ToLower().Trim();
                            // An apostrophe after the first character drops the whole
                            // comma-separated line and marks the import as having skipped invalid
                            // URLs. strValidURL stays null, so nothing from that line is added.
                            if (strURL.IndexOf("'") > 0)
                            {
                                blnRetInvalidURL = true;
                            }
                            else if (strURL.Contains(","))
                            {
                                strValidURL = strURL.Split(',');
                            }
                            else if (strURL.Contains(" "))
                            {
                                strValidURL = strURL.Split(' ');
                            }
                            if (strValidURL != null)
                            {
                                for (int intIndex = 0; intIndex <= Convert.ToInt32(strValidURL.Length) - 1; intIndex++)
                                {
                                    strURls.Add(strValidURL[intIndex]);
                                }
                                strValidURL = null;
                            }

                        }
                        else
                        {
                            // A line without commas is taken as one URL. It is cut to its first 99
                            // characters when it is longer than 100.
                            if (strURL.Length > 100)
                            {
                                strURL = strURL.Substring(0, 99);
                            }
                            strURls.Add(strURL);
                        }
                        intSize++;
                    }
                    // The whole file is read into memory before any database insert. Cancelling
                    // therefore stops only the insert phase.
                    objSR.Close();

                    for (int intImportIndex = 0; intImportIndex <= strURls.Count - 1; intImportIndex++)
                    {
                        if (Config.g_frmURLFilter.m_blnURLload)
                        {
                            strValidatedURL = Config.g_frmURLFilter.ValidatedURL(strURls[intImportIndex].ToString().Trim());

                            // A URL made only of characters outside letters, digits and space is
                            // blanked, and so is an empty one, which makes the check below skip
                            // it.
                            if (IsContainSpecialChar(strValidatedURL.Trim()))
                            {
                                strValidatedURL = "";
                            }
                            if (strValidatedURL.Trim() != "")
                            {
                                // Wildcards are removed after validation, so "*.site.com" is
                                // stored as ".site.com".
                                if (strValidatedURL.Contains("*"))
                                {
                                    strValidatedURL = strValidatedURL.Replace("*", "").Trim();
                                }

                                // Inserts happen only when this runs off the UI thread. The
                                // allowed list's InvokeRequired gates the whole database step.
                                if (Config.g_frmURLFilter.lvwWhite.InvokeRequired)
                                {
                                    // Progress is shown at index 100, then 200, 300 and so on.
                                    // Each update moves the next target 100 past the current
                                    // index. Indexes count every parsed entry, including those
                                    // later skipped as empty.
                                    if (intURLreadCount == intImportIndex)
                                    {
                                        Config.g_frmURLFilter.lvwWhite.Invoke(ProcessURLDis, new object[] { "Importing URLs... " + intURLreadCount.ToString() });
                                        intURLreadCount = intImportIndex + m_cINTURLLIMIT;
                                    }
                                    if (Config.g_frmURLFilter.m_blnURLload)
                                    {
                                        strStatus = Config.g_frmURLFilter.m_objURL.insertURL(strValidatedURL.Trim(), Convert.ToInt32(((ComboItem)Config.g_frmURLFilter.cmbCategory.SelectedItem).Value));
                                        // insertURL returns "" for a URL it has just added. An
                                        // import also accepts a returned value that equals the
                                        // selected category item's text. Any other value skips the
                                        // URL and adds ", avoiding invalid URLs." to the final
                                        // message.
                                        if (strStatus == "" || strStatus == Config.g_frmURLFilter.cmbCategory.SelectedItem.ToString())
                                        {
                                            if (Config.g_frmURLFilter.blnCustom)
                                            {
                                                // In custom mode, an imported allowed URL goes to
                                                // the schedule's custom list keyed by
                                                // m_intCustomSCHid, not to the group's list.
                                                blnInsert = Config.g_frmURLFilter.m_objURL.insertCustomAllowedList(strValidatedURL.Trim(), Config.g_frmURLFilter.m_intCustomSCHid.ToString());
                                            }
                                            else if (Config.g_frmURLFilter.m_blnURLload)
                                            {
                                                blnInsert = Config.g_frmURLFilter.m_objURL.insertWhiteList(strValidatedURL.Trim(), Config.g_frmURLFilter.m_intURLGroup.ToString());
                                            }
                                            if (blnInsert)
                                            {
                                                // UrlListItemCheck searches the shared URL list, not
                                                // the allowed list. A match there is taken out of
                                                // the shared list and a new allowed entry with image
                                                // 0 is added. Without a match, the URL is simply
                                                // added to the allowed list.
                                                objItem = (ListViewItem)Config.g_frmURLFilter.lvwWhite.Invoke(ProcessChkItem, new object[] { strValidatedURL.Trim() });
                                                if (objItem != null)
                                                {
                                                    Config.g_frmURLFilter.lvwWhite.Invoke(ProcessRemItem, new object[] { objItem.Text.ToString() });
                                                    objItem.ImageIndex = 0;
                                                    Config.g_frmURLFilter.lvwWhite.Invoke(ProcessAdd, new object[] { objItem.Text.ToString(), 0 });
                                                    objItem.Selected = true;
                                                }
                                                else
                                                {
                                                    Config.g_frmURLFilter.lvwWhite.Invoke(ProcessAdd, new object[] { strValidatedURL.Trim(), 0 });
                                                }
                                                blnTouched = true;
                                            }
                                        }
                                        else
                                        {
                                            blnRetInvalidURL = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                if (Config.g_frmURLFilter != null)
                {
                    if (Config.g_frmURLFilter.InvokeRequired)
                    {
                        Config.g_frmURLFilter.Invoke(ProcessInLoad);
                        Config.g_frmURLFilter.Invoke(ProcessEnableControls);
                    }
                    if (Config.g_frmURLFilter.lvwWhite.InvokeRequired)
                    {
                        Config.g_frmURLFilter.lvwWhite.Invoke(ProcessWidth);
                    }
                }
                strMsg = "Successfully imported Allowed List";
                if (blnRetInvalidURL)
                {
                    strMsg = strMsg + ", avoiding invalid URLs.";
                }
                else
                {
                    strMsg = strMsg + ".";
                }
                // m_blnRemove, Apply and the success message change only when at least one URL was
                // inserted. If nothing was inserted, no message is shown at all. The message and
                // the sort are also skipped once the import has been cancelled.
                if (blnTouched)
                {
                    Config.g_frmURLFilter.m_blnRemove = true;
                    if (Config.g_frmURLFilter != null && Config.g_frmURLFilter.InvokeRequired)
                    {
                        Config.g_frmURLFilter.Invoke(ProcessApply);
                    }
                    if (Config.g_frmURLFilter != null && Config.g_frmURLFilter.m_blnURLload && Config.g_frmURLFilter.InvokeRequired)
                    {
                        Config.g_frmURLFilter.Invoke(ProcessMessage, new object[] { strMsg });
                        Config.g_frmURLFilter.Invoke(ProcessSort, new object[] { "2" });
                    }
                }
            }
            catch (System.Threading.ThreadAbortException)
            {
            }
            catch (System.Threading.ThreadInterruptedException)
            {
            }
            catch (System.Exception excep)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
            }
            finally
            {
                strURls = null;
                strValidURL = null;
                ProcessAdd = null;
                ProcessURLDis = null;
                ProcessChkItem = null;
                ProcessRemItem = null;
                ProcessVisLoad = null;
                ProcessInLoad = null;
                objSR = null;
                objItem = null;
                ProcessMessage = null;
                ProcessDisControls = null;
                ProcessEnableControls = null;
                ProcessApply = null;
                ProcessSort = null;
                ProcessWidth = null;

                // This runs in finally, so the size warning appears even after a cancelled or
                // failed import. Up to 1000 items gives no warning.
                if (Config.g_frmURLFilter.lvwWhite.Items.Count > 1000)
                    MessageBox.Show("The Allowed list contains more than 1000 URLs. This may slow down your browsing speed. Please remove unnecessary items from the Allowed list for better performance.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// To show message
        /// </summary>
        /// <param name="strMessage">Indicates message to display</param>
        private static void ShowMessage(string strMessage)
        {
            try
            {
                // Passing the dialog as owner keeps the message box in front of it, even though a
                // worker requests it.
                MessageBox.Show(Config.g_frmURLFilter, strMessage, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (System.Exception excep)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
            }
        }

        /// <summary>
        /// To perform listview check item
        /// </summary>
        /// <param name="strUrl">Indicates url</param>
        /// <returns>Status</returns>
        private static ListViewItem UrlListItemCheck(string strUrl)
        {
            try
            {
                foreach (ListViewItem item in Config.g_frmURLFilter.lvwURL.Items)
                {
                    if (item.Text == strUrl)
                    {
                        return item;
                    }
                }
                return null;
            }
            catch (System.Exception excep)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
                return null;
            }
        }

        /// <summary>
        /// To get blocked urls
        /// </summary>
        /// <param name="objFileName">Indicates file name</param>
        private static void getImportBlockedURLs(object objFileName)
        {
            System.Collections.ArrayList strURls = null;
            string[] strValidURL = null;
            addDelegate ProcessAdd = null;
            DisplayDelegate ProcessURLDis = null;
            VisLoading ProcessVisLoad = null;
            inVisLoading ProcessInLoad = null;
            CheckListItem ProcessChkItem = null;
            RemListItem ProcessRemItem = null;
            ShowMessages ProcessMessage = null;
            DisableControls ProcessDisControls = null;
            EnableControls ProcessEnableControls = null;
            StreamReader objSR = null;
            ListViewItem objItem = null;
            bool blnRetInvalidURL = false;
            bool blnInsert = false;
            bool blnTouched = false;
            int intURLreadCount = m_cINTURLLIMIT;
            string strFile = "";
            string strURL;
            String strValidatedURL;
            int intSize = 0;
            string strStatus = "";
            EnableApplyToClients ProcessApply = null;
            lvwSortDel ProcessSort = null;
            SetColumsWidthBlackList ProcessWidth = null;
            string strMsg = "";

            try
            {
                strURls = new System.Collections.ArrayList();
                strFile = Convert.ToString(objFileName);
                ProcessAdd = new addDelegate(Config.g_frmURLFilter.lvwBlack.Items.Add);
                ProcessURLDis = new DisplayDelegate(DisplayStatusMessage);
                ProcessVisLoad = new VisLoading(makePanelVisible);
                ProcessInLoad = new inVisLoading(makePanelInVisible);
                ProcessChkItem = new CheckListItem(UrlListItemCheck);
                ProcessRemItem = new RemListItem(RemoveListItem);
                ProcessMessage = new ShowMessages(ShowMessage);
                ProcessDisControls = new DisableControls(DisableAllControls);
                ProcessEnableControls = new EnableControls(EnableAllControls);
                ProcessApply = new EnableApplyToClients(EnableApply);
                ProcessSort = new lvwSortDel(lvwSort);
                ProcessWidth = new SetColumsWidthBlackList(SetColumnWidth_BlockedList);

                if (Config.g_frmURLFilter != null && Config.g_frmURLFilter.InvokeRequired)
                {
                    Config.g_frmURLFilter.Invoke(ProcessVisLoad);
                    Config.g_frmURLFilter.Invoke(ProcessDisControls);
                    Config.g_frmURLFilter.lvwBlack.Invoke(ProcessURLDis, new object[] { "Importing URLs... " });
                }
                if (strFile != "")
                {

                    objSR = new StreamReader(strFile.Trim());
                    while ((strURL = objSR.ReadLine()) != null)
                    {
                        strURL = strURL.ToLower().Replace(" ", "");
                        if (strURL.Contains(",") || strURL.Contains(","))
                        {
                            if (strURL.Length > 100)
                            {
                                strURL = strURL.Substring(0, 99);
                            }
                            strURL = strURL.ToLower().Trim();
                            if (strURL.IndexOf("'") > 0)
                            {
                                blnRetInvalidURL = true;
                            }
                            else if (strURL.Contains(","))
                            {
                                strValidURL = strURL.Split(',');
                            }
                            else if (strURL.Contains(" "))
                            {
                                strValidURL = strURL.Split(' ');
                            }
                            if (strValidURL != null)
                            {
                                for (int intIndex = 0; intIndex <= Convert.ToInt32(strValidURL.Length) - 1; intIndex++)
                                {
                                    strURls.Add(strValidURL[intIndex]);
                                }
                                strValidURL = null;
                            }

                        }
                        else
                        {
                            if (strURL.Length > 100)
                            {
                                strURL = strURL.Substring(0, 99);
                            }
                            strURls.Add(strURL);
                        }
                        intSize++;
                    }
                    objSR.Close();
                    for (int intImportIndex = 0; intImportIndex <= strURls.Count - 1; intImportIndex++)
                    {
                        if (Config.g_frmURLFilter.m_blnURLload)
                        {
                            strValidatedURL = Config.g_frmURLFilter.ValidatedURL(strURls[intImportIndex].ToString().Trim());

                            if (IsContainSpecialChar(strValidatedURL.Trim()))
                            {
                                strValidatedURL = "";
                            }

                            if (strValidatedURL.Trim() != "")
                            {
                                if (strValidatedURL.Contains("*"))
                                {
                                    strValidatedURL = strValidatedURL.Replace("*", "").Trim();
                                }
                                if (Config.g_frmURLFilter.lvwBlack.InvokeRequired)
                                {
                                    if (intURLreadCount == intImportIndex)
                                    {
                                        Config.g_frmURLFilter.lvwBlack.Invoke(ProcessURLDis, new object[] { "Importing URLs... " + intURLreadCount.ToString() });
                                        intURLreadCount = intImportIndex + m_cINTURLLIMIT;
                                    }

                                    strStatus = Config.g_frmURLFilter.m_objURL.insertURL(strValidatedURL.Trim(), Convert.ToInt32(((ComboItem)Config.g_frmURLFilter.cmbCategory.SelectedItem).Value));
                                    if (strStatus == "" || strStatus == Config.g_frmURLFilter.cmbCategory.SelectedItem.ToString())
                                    {
                                        if (Config.g_frmURLFilter.blnCustom)
                                        {
                                            // In custom mode, blocked imports use the same
                                            // custom-list insert as allowed imports, keyed by
                                            // m_intCustomSCHid.
                                            blnInsert = Config.g_frmURLFilter.m_objURL.insertCustomAllowedList(strValidatedURL.Trim(), Config.g_frmURLFilter.m_intCustomSCHid.ToString());
                                        }
                                        else
                                        {
                                            blnInsert = Config.g_frmURLFilter.m_objURL.insertBlackList(strValidatedURL.Trim(), Config.g_frmURLFilter.m_intURLGroup.ToString());
                                        }
                                        if (blnInsert)
                                        {
                                            // UrlListItemCheck searches the shared URL list. A
                                            // match is removed from there and a blocked entry with
                                            // image 1 is added in its place.
                                            objItem = (ListViewItem)Config.g_frmURLFilter.lvwBlack.Invoke(ProcessChkItem, new object[] { strValidatedURL.Trim() });
                                            if (objItem != null)
                                            {
                                                Config.g_frmURLFilter.lvwBlack.Invoke(ProcessRemItem, new object[] { objItem.Text.ToString() });
                                                objItem.ImageIndex = 0;
                                                Config.g_frmURLFilter.lvwBlack.Invoke(ProcessAdd, new object[] { objItem.Text.ToString(), 1 });
                                                objItem.Selected = true;
                                            }
                                            else
                                            {
                                                Config.g_frmURLFilter.lvwBlack.Invoke(ProcessAdd, new object[] { strValidatedURL.Trim(), 1 });
                                            }
                                            blnTouched = true;
                                        }
                                    }
                                    else
                                    {
                                        blnRetInvalidURL = true;
                                    }
                                }
                            }
                        }
                    }
                }
                if (Config.g_frmURLFilter != null)
                {
                    if (Config.g_frmURLFilter.InvokeRequired)
                    {
                        Config.g_frmURLFilter.Invoke(ProcessInLoad);
                        Config.g_frmURLFilter.Invoke(ProcessEnableControls);
                    }
                    if (Config.g_frmURLFilter.lvwBlack.InvokeRequired)
                    {
                        Config.g_frmURLFilter.lvwBlack.Invoke(ProcessWidth);
                    }
                }
                strMsg = "Successfully imported Blocked list";
                if (blnRetInvalidURL)
                {
                    strMsg = strMsg + ", avoiding invalid URLs.";
                }
                else
                {
                    strMsg = strMsg + ".";
                }
                if (blnTouched)
                {
                    Config.g_frmURLFilter.m_blnRemove = true;
                    if (Config.g_frmURLFilter != null && Config.g_frmURLFilter.InvokeRequired)
                    {
                        Config.g_frmURLFilter.Invoke(ProcessApply);
                    }
                    if (Config.g_frmURLFilter != null && Config.g_frmURLFilter.m_blnURLload && Config.g_frmURLFilter.InvokeRequired)
                    {
                        Config.g_frmURLFilter.Invoke(ProcessMessage, new object[] { strMsg });
                        Config.g_frmURLFilter.Invoke(ProcessSort, new object[] { "3" });
                    }
                }
            }
            catch (System.Threading.ThreadAbortException)
            {
            }
            catch (System.Threading.ThreadInterruptedException)
            {
            }
            catch (System.Exception excep)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
            }
            finally
            {
                strURls = null;
                strValidURL = null;
                ProcessAdd = null;
                ProcessURLDis = null;
                ProcessChkItem = null;
                ProcessRemItem = null;
                ProcessVisLoad = null;
                ProcessInLoad = null;
                objSR = null;
                objItem = null;
                ProcessMessage = null;
                ProcessDisControls = null;
                ProcessEnableControls = null;
                ProcessApply = null;
                ProcessSort = null;
                ProcessWidth = null;

                // This runs in finally, so the warning appears even after a cancelled or failed
                // import. Up to 1000 items gives no warning.
                if (Config.g_frmURLFilter.lvwBlack.Items.Count > 1000)
                    MessageBox.Show("The Blocked list contains more than 1000 URLs. This may slow down your browsing speed. Please remove unnecessary items from the Blocked list for better performance.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Actions to perform on export blocked list button click
        /// </summary>
        /// <param name="sender">Object which raised the event</param>
        /// <param name="e">Event occured argument</param>
        private void btnExpBlack_Click(object sender, EventArgs e)
        {
            StreamWriter objSW = null;
            string strURL;
            try
            {
                SFD.Filter = "Text Files|*.txt";
                SFD.Title = "Save as a Text File";
                if (SFD.ShowDialog() == DialogResult.OK && SFD.FileName != "")
                {
                    // One URL is written per line, in the list's current display order. That is
                    // the layout the import reads back, one URL per line or comma-separated.
                    objSW = new StreamWriter(SFD.FileName);
                    foreach (ListViewItem item in lvwBlack.Items)
                    {
                        strURL = item.Text;
                        objSW.WriteLine(strURL);
                    }
                    objSW.Close();
                }
            }
            catch (System.Exception excep)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
                MessageBox.Show(excep.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                objSW = null;
            }
        }

        /// <summary>
        /// Actions to perform on url key press
        /// </summary>
        /// <param name="sender">Object which raised the event</param>
        /// <param name="e">Event occured argument</param>
        private void txtURL_KeyPress(object sender, KeyPressEventArgs e)
        {
            EventArgs objArg = null;
            int intAdd = 0;
            try
            {
                // Enter adds only under the same rights that enable the Add button. A role-1
                // operator needs entry 8 of the permission set.
                if (e.KeyChar == '\r')
                {
                    e.Handled = true;
                    if (BCAddin.strBCPermissions.Length > 0)
                    {
                        intAdd = Convert.ToInt32(BCAddin.strBCPermissions[8].ToString());
                    }
                    if (BCAddin.intBCOperatorId != 0)
                    {
                        if (BCAddin.intBCOperatorRole == 1)
                        {
                            if (intAdd == 1)
                            {
                                btnAdd_Click(sender, objArg);
                            }
                        }
                        else
                        {
                            btnAdd_Click(sender, objArg);
                        }
                    }
                    else
                    {
                        btnAdd_Click(sender, objArg);
                    }
                }
                else if (e.KeyChar.ToString() == "'")
                {
                    e.Handled = true;
                }
            }
            catch (System.Exception excep)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
                MessageBox.Show(excep.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                objArg = null;
            }
        }

        /// <summary>
        /// Actions to perform on check box click
        /// </summary>
        /// <param name="sender">Object which raisd the event</param>
        /// <param name="e">Event occured argument</param>
        private void chkEnable_Click(object sender, EventArgs e)
        {
            try
            {
                // blnLoaded is set near the end of Load, so clicks before that are ignored.
                if (blnLoaded)
                {
                    DialogResult resDia;
                    // Click is raised after the CheckBox has already toggled Checked, so an
                    // unchecked box here means the user just switched the filter off. Answering No
                    // puts the box back and changes nothing in the database.
                    if (!chkEnable.Checked)
                    {
                        resDia = MessageBox.Show("Are you sure you want to disable the URL filter?", Config.g_cSTRMSGTITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (resDia == DialogResult.No)
                        {
                            chkEnable.Checked = true;
                            return;
                        }
                        // The new state is stored at once. Clients receive it only through Apply,
                        // OK or closing the dialog, which all check m_blnRemove.
                        m_objURL.UpdateURLfilterState(m_intURLGroup, 0);
                        m_blnRemove = true;
                        btnApply.Enabled = true;
                    }
                    else
                    {
                        resDia = MessageBox.Show("Are you sure you want to enable the URL filter?", Config.g_cSTRMSGTITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (resDia == DialogResult.No)
                        {
                            chkEnable.Checked = false;
                            return;
                        }
                        m_objURL.UpdateURLfilterState(m_intURLGroup, 1);
                        m_blnRemove = true;
                        btnApply.Enabled = true;
                    }
                }
            }
            catch (System.Exception excep)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
                MessageBox.Show(excep.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Actions to perform on text change
        /// </summary>
        /// <param name="sender">Object which raised the event</param>
        /// <param name="e">Event occured argument</param>
        private void txtURL_TextChanged(object sender, EventArgs e)
        {
            int intAdd = 0;
            try
            {
                // Empty text always disables Add. Otherwise only a role-1 operator without entry 8
                // of the permission set is denied.
                if (txtURL.Text != "")
                {
                    if (BCAddin.strBCPermissions.Length > 0)
                    {
                        intAdd = Convert.ToInt32(BCAddin.strBCPermissions[8].ToString());
                    }
                    if (BCAddin.intBCOperatorId != 0)
                    {
                        if (BCAddin.intBCOperatorRole == 1)
                        {
                            if (intAdd == 1)
                            {
                                btnAdd.Enabled = true;
                            }
                            else
                            {
                                btnAdd.Enabled = false;
                            }
                        }
                        else
                        {
                            btnAdd.Enabled = true;
                        }
                    }
                    else
                    {
                        btnAdd.Enabled = true;
                    }
                }
                else
                {
                    btnAdd.Enabled = false;
                }
            }
            catch (System.Exception excep)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
            }
        }

        /// <summary>
        /// Actions to perform on listview click
        /// </summary>
        /// <param name="sender">Object which raised the event</param>
        /// <param name="e">Event occurred argument</param>
        private void lvwURL_Click(object sender, EventArgs e)
        {
            ListView lvw = (ListView)sender;
            ListViewItem itm = null;
            try
            {
                Point pt = lvw.PointToClient(new Point(MousePosition.X, MousePosition.Y));
                itm = lvw.GetItemAt(pt.X, pt.Y);
                if (itm != null)
                {
                    // Setting Text raises TextChanged, which may enable Add. The explicit disable
                    // must come after it, so a URL picked from the list cannot be re-added
                    // straight away.
                    txtURL.Text = itm.Text;
                    btnAdd.Enabled = false;
                }
            }
            catch (System.Exception excep)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
                MessageBox.Show(excep.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Actions to perform on link help click
        /// </summary>
        /// <param name="sender">Object which raised the event</param>
        /// <param name="e">Event occured argument</param>
        private void lnkHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                int intHeight = 55;
                if (blnCustom)
                {
                    intHeight = 22;
                }
                // The help position is offset 55 pixels below the link, or 22 pixels in custom
                // mode.
                func.showHelp(Location.X + lnkHelp.Location.X + 6, Location.Y + lnkHelp.Location.Y + intHeight, this);
            }
            catch (System.Exception excep)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
            }
        }

        /// <summary>
        /// Actions to perform on listview key press
        /// </summary>
        /// <param name="sender">Object which raised the event</param>
        /// <param name="e">Event occured argument</param>
        private void lvwURL_KeyPress(object sender, KeyPressEventArgs e)
        {
            EventArgs objArg = null;
            try
            {
                if (e.KeyChar == '\r')
                {
                    e.Handled = true;
                    // Enter in the shared list moves the selection to the current target tab, as a
                    // double-click does.
                    btnMoveTo_Click(sender, objArg);
                }
            }
            catch (System.Exception excep)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
                MessageBox.Show(excep.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                objArg = null;
            }
        }

        /// <summary>
        /// Actions to perform on listveiw double click
        /// </summary>
        /// <param name="sender">Object which raised the event</param>
        /// <param name="e">Event occurred argument</param>
        private void lvwURL_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                btnMoveTo_Click(sender, e);
            }
            catch (System.Exception excep)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
            }
        }

        /// <summary>
        /// Actions to perform on listview key down
        /// </summary>
        /// <param name="sender">Object which raised the event</param>
        /// <param name="e">Event occured argument</param>
        private void lvwURL_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Ctrl+A selects every item, since the list does not do this on its own.
                if ((e.Modifiers == Keys.Control) && (e.KeyCode == Keys.A))
                {
                    foreach (ListViewItem item in lvwURL.Items)
                    {
                        item.Selected = true;
                    }
                }
            }
            catch (System.Exception excep)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
                MessageBox.Show(excep.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

        }

        /// <summary>
        /// Actions to performon listview mouse move
        /// </summary>
        /// <param name="sender">Object which raised the event</param>
        /// <param name="e">Event occured argument</param>
        private void lvwURL_MouseMove(object sender, MouseEventArgs e)
        {
            ListView lview = null;
            ListViewItem item = null;
            try
            {
                lview = (ListView)sender;
                Point pt = lview.PointToClient(new Point(MousePosition.X, MousePosition.Y));
                item = lview.GetItemAt(pt.X, pt.Y);
                // m_myitem is shared by all three lists. The tooltip is reset only when the
                // hovered item changes, not on every mouse move.
                if (!object.ReferenceEquals(item, m_myitem))
                {
                    m_myitem = item;
                    if (item == null)
                        ToolTipURL.SetToolTip(lvwURL, "");
                    else
                    {
                        ToolTipURL.RemoveAll();
                        ToolTipURL.AutomaticDelay = 500;
                        ToolTipURL.SetToolTip(lvwURL, item.Text);
                    }
                }
            }
            catch (System.Exception excep)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
                MessageBox.Show(excep.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                lview = null;
                item = null;
            }
        }

        /// <summary>
        /// Actions to perform on listview mouse up
        /// </summary>
        /// <param name="sender">Object which raised the event</param>
        /// <param name="e">Event occured argument</param>
        private void lvwURL_MouseUp(object sender, MouseEventArgs e)
        {
            ListView lview = null;
            ListViewItem item = null;
            try
            {
                lview = (ListView)sender;
                Point pt = new Point(e.X, e.Y);
                item = lview.GetItemAt(pt.X, pt.Y);
                // A right-click on an item attaches the Remove menu only while the Remove button
                // is enabled, so the menu follows the same permission.
                if (item == null)
                {
                    lvwURL.ContextMenu = null;
                    if (lview.FocusedItem != null)
                        lview.FocusedItem.Focused = false;
                }
                else if (e.Button == MouseButtons.Right && btnRemove.Enabled == true)
                {
                    lvwURL.ContextMenuStrip = cMnuList;
                }
            }
            catch (System.Exception excep)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
                MessageBox.Show(excep.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                lview = null;
                item = null;
            }
        }

        /// <summary>
        /// Actions to perform on listview cloumn click
        /// </summary>
        /// <param name="sender">Object which raised the event</param>
        /// <param name="e">Event occured argument</param>
        private void lvwURL_ColumnClick(object sender, ColumnClickEventArgs e)
        {

            try
            {
                // Assigning ListViewItemSorter sorts once with the current settings, then sortList
                // changes the direction and sorts again. The sorter is detached afterwards so
                // items added later are not re-sorted by it.
                lvwURL.ListViewItemSorter = m_lvwColumnSorter;
                sortList(sender, e);
                lvwURL.ListViewItemSorter = null;
            }
            catch (System.Exception excep)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
            }
        }

        /// <summary>
        /// Actions to perform on whitelist cloumn click
        /// </summary>
        /// <param name="sender">Object which raised the event</param>
        /// <param name="e">Event occured argument</param>
        private void lvwWhite_ColumnClick(object sender, ColumnClickEventArgs e)
        {

            try
            {
                lvwWhite.ListViewItemSorter = m_lvwColumnSorter;
                sortList(sender, e);
                lvwWhite.ListViewItemSorter = null;
            }
            catch (System.Exception excep)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
            }
        }

        /// <summary>
        /// Actions to perform on whitelist key down
        /// </summary>
        /// <param name="sender">Object which raised the event</param>
        /// <param name="e">Event occured argument</param>
        private void lvwWhite_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if ((e.Modifiers == Keys.Control) && (e.KeyCode == Keys.A))
                {
                    foreach (ListViewItem item in lvwWhite.Items)
                    {
                        item.Selected = true;
                    }
                }
            }
            catch (System.Exception excep)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
                MessageBox.Show(excep.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

        }

        /// <summary>
        /// Actions to perform on listview mouse move
        /// </summary>
        /// <param name="sender">Object which raised the event</param>
        /// <param name="e">Event occured argument</param>
        private void lvwWhite_MouseMove(object sender, MouseEventArgs e)
        {
            ListView lview = null;
            ListViewItem item = null;
            try
            {
                lview = (ListView)sender;
                Point pt = lview.PointToClient(new Point(MousePosition.X, MousePosition.Y));
                item = lview.GetItemAt(pt.X, pt.Y);
                if (!object.ReferenceEquals(item, m_myitem))
                {
                    m_myitem = item;
                    if (item == null)
                        ToolTipURL.SetToolTip(lvwWhite, "");
                    else
                    {
                        ToolTipURL.RemoveAll();
                        ToolTipURL.AutomaticDelay = 500;
                        ToolTipURL.SetToolTip(lvwWhite, item.Text);
                    }
                }
            }
            catch (System.Exception excep)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
                MessageBox.Show(excep.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                item = null;
                lview = null;
            }
        }

        /// <summary>
        /// Actions to perform on black list cloumn click
        /// </summary>
        /// <param name="sender">Object which raised the event</param>
        /// <param name="e">Event occured argument</param>
        private void lvwBlack_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            try
            {
                lvwBlack.ListViewItemSorter = m_lvwColumnSorter;
                sortList(sender, e);
                lvwBlack.ListViewItemSorter = null;
            }
            catch (System.Exception excep)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
            }
        }

        /// <summary>
        /// Actions to perform on black list mouse up
        /// </summary>
        /// <param name="sender">Object which raised the event</param>
        /// <param name="e">Event occured argument</param>
        private void lvwBlack_MouseUp(object sender, MouseEventArgs e)
        {
            ListView lview = null;
            ListViewItem item = null;
            try
            {
                lview = (ListView)sender;
                Point pt = new Point(e.X, e.Y);
                item = lview.GetItemAt(pt.X, pt.Y);
                if (item == null && lview.FocusedItem != null)
                    lview.FocusedItem.Focused = false;
            }
            catch (System.Exception excep)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
                MessageBox.Show(excep.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                lview = null;
                item = null;
            }
        }

        /// <summary>
        /// Actions to perform on black list double click
        /// </summary>
        /// <param name="sender">Object which raised the event</param>
        /// <param name="e">Event occured argument</param>
        private void lvwBlack_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                btnMoveBack_Click(sender, e);
            }
            catch (System.Exception excep)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
            }
        }

        /// <summary>
        /// Actions to perform on black list mouse move
        /// </summary>
        /// <param name="sender">Object which raised the event</param>
        /// <param name="e">Event occured argument</param>
        private void lvwBlack_MouseMove(object sender, MouseEventArgs e)
        {
            ListView lview = null;
            ListViewItem item = null;
            try
            {
                lview = (ListView)sender;
                Point pt = lview.PointToClient(new Point(MousePosition.X, MousePosition.Y));
                item = lview.GetItemAt(pt.X, pt.Y);
                if (!object.ReferenceEquals(item, m_myitem))
                {
                    m_myitem = item;
                    if (item == null)
                        ToolTipURL.SetToolTip(lvwBlack, "");
                    else
                    {
                        ToolTipURL.RemoveAll();
                        ToolTipURL.AutomaticDelay = 500;
                        ToolTipURL.SetToolTip(lvwBlack, item.Text);
                    }
                }
            }
            catch (System.Exception excep)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
                MessageBox.Show(excep.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                lview = null;
                item = null;

            }
        }

        /// <summary>
        /// Actions to perform on black list key down
        /// </summary>
        /// <param name="sender">Object which raised the event</param>
        /// <param name="e">Event occured argument</param>
        private void lvwBlack_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if ((e.Modifiers == Keys.Control) && (e.KeyCode == Keys.A))
                {
                    foreach (ListViewItem item in lvwBlack.Items)
                    {
                        item.Selected = true;
                    }
                }

            }
            catch (System.Exception excep)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
                MessageBox.Show(excep.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Actions to perform on black list key preses
        /// </summary>
        /// <param name="sender">Object which raised the event</param>
        /// <param name="e">Event occured argument</param>
        private void lvwBlack_KeyPress(object sender, KeyPressEventArgs e)
        {
            EventArgs objArg = null;
            try
            {
                if (e.KeyChar == '\r')
                {
                    e.Handled = true;
                    // Enter in a target list moves its selection back to the shared list.
                    btnMoveBack_Click(sender, objArg);
                }
            }
            catch (System.Exception excep)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
            }
            finally
            {
                objArg = null;
            }
        }

        /// <summary>
        /// Actions to perform on white list mouse up
        /// </summary>
        /// <param name="sender">Object which raised the event</param>
        /// <param name="e">Event occured argument</param>
        private void lvwWhite_MouseUp(object sender, MouseEventArgs e)
        {
            ListView lview = null;
            ListViewItem item = null;
            try
            {
                lview = (ListView)sender;
                Point pt = new Point(e.X, e.Y);
                item = lview.GetItemAt(pt.X, pt.Y);
                if (item == null && lview.FocusedItem != null)
                    lview.FocusedItem.Focused = false;
            }
            catch (System.Exception excep)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
                MessageBox.Show(excep.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                lview = null;
                item = null;
            }
        }

        /// <summary>
        /// Actions to perform on white list double click
        /// </summary>
        /// <param name="sender">Object which raised the event</param>
        /// <param name="e">Event occured argument</param>
        private void lvwWhite_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                btnMoveBack_Click(sender, e);
            }
            catch (System.Exception excep)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
            }
        }

        /// <summary>
        /// Actions to perform on white list key press
        /// </summary>
        /// <param name="sender">Object which raised the event</param>
        /// <param name="e">Event occured argument</param>
        private void lvwWhite_KeyPress(object sender, KeyPressEventArgs e)
        {
            EventArgs objArg = null;
            try
            {
                if (e.KeyChar == '\r')
                {
                    e.Handled = true;
                    btnMoveBack_Click(sender, objArg);
                }
            }
            catch (System.Threading.ThreadAbortException)
            {
            }
            catch (System.Exception excep)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
            }
            finally
            {
                objArg = null;
            }
        }

        /// <summary>
        /// Actions to perform on url list index value changed
        /// </summary>
        /// <param name="sender">Object which raised the event</param>
        /// <param name="e">Event occured argument</param>
        private void lvwURL_SelectedIndexChanged(object sender, EventArgs e)
        {
            int intRemove = 0;
            try
            {
                // Remove is enabled whenever the list has any items, selected or not.
                // btnRemove_Click checks the selection.
                if (BCAddin.strBCPermissions.Length > 0)
                {
                    intRemove = Convert.ToInt32(BCAddin.strBCPermissions[9].ToString());
                }
                if (BCAddin.intBCOperatorId != 0)
                {
                    if (BCAddin.intBCOperatorRole == 1)
                    {
                        if (intRemove == 1)
                        {
                            if (lvwURL.Items.Count > 0)
                            {
                                btnRemove.Enabled = true;
                            }
                            else
                            {
                                btnRemove.Enabled = false;
                            }
                        }
                        else
                        {
                            btnRemove.Enabled = false;
                        }
                    }
                    else
                    {
                        if (lvwURL.Items.Count > 0)
                        {
                            btnRemove.Enabled = true;
                        }
                        else
                        {
                            btnRemove.Enabled = false;
                        }
                    }
                }
                else
                {
                    if (lvwURL.Items.Count > 0)
                    {
                        btnRemove.Enabled = true;
                    }
                    else
                    {
                        btnRemove.Enabled = false;
                    }
                }
            }
            catch (System.Exception excep)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
            }
        }

        /// <summary>
        /// Actions to perfomrs on copy button click
        /// </summary>
        /// <param name="sender">Object which raised the event</param>
        /// <param name="e">Event occured argument</param>
        private void btnCopy_Click(object sender, EventArgs e)
        {
            try
            {
                func.showCopy(Convert.ToInt32(m_intURLGroup));
            }
            catch (System.Exception excep)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
                MessageBox.Show(excep.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Actions to perform on ok button click
        /// </summary>
        /// <param name="sender">Object which raised the event</param>
        /// <param name="e">Event occured argument</param>
        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                btnApply.Enabled = false;
                // OK does not send anything itself. Close raises FormClosing, which sends the
                // command while m_blnRemove is still set.
                blnChange = m_blnRemove;
                // The access entry is logged only on OK, not when the dialog is closed another
                // way.
                BCAddin.SendLogToConsole("UTY: URL filter form accessed.", 1, true);
                Close();
            }
            catch (System.Threading.ThreadAbortException)
            {
            }
            catch (System.Threading.ThreadInterruptedException)
            {
            }
            catch (System.Exception excep)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
            }
        }

        /// <summary>
        /// Actions to perform on import whitelist button click
        /// </summary>
        /// <param name="sender">Object which raised the event</param>
        /// <param name="e">Event occured argument</param>
        private void btnImpWhite_Click(object sender, EventArgs e)
        {
            
            ClearURLText ProcessClearURLText = null;
            try
            {
                ProcessClearURLText = new ClearURLText(ClearURLTextBox);
                OFD.Filter = "Text Files|*.txt";
                OFD.Title = "Select a Text File";
                if (OFD.ShowDialog() == DialogResult.OK)
                {
                    // The counter and the cancel flag are reset before each import.
                    m_intTotalURLcount = 0;
                    Config.g_frmURLFilter.m_blnURLload = true;
                    if (Config.g_frmURLFilter != null && Config.g_frmURLFilter.InvokeRequired)
                    {
                        Config.g_frmURLFilter.Invoke(ProcessClearURLText);
                    }
                    threadUser = new Thread(new System.Threading.ParameterizedThreadStart(getImportAllowedURLs));
                    threadUser.Start(OFD.FileName.ToString());
                }
            }
            catch (System.Threading.ThreadAbortException)
            {
            }
            catch (System.Threading.ThreadInterruptedException)
            {
            }
            catch (System.Exception excep)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
                m_blnURLload = true;
                if (System.Runtime.InteropServices.Marshal.GetHRForException(excep) == -2147467262 || System.Runtime.InteropServices.Marshal.GetHRForException(excep) == -2147024809)
                {
                    MessageBox.Show("The group/computer you are trying to access is removed. Please refresh the console.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    Close();
                }
                else
                    MessageBox.Show(System.Runtime.InteropServices.Marshal.GetHRForException(excep) + ": " + excep.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            finally
            {
                TabBW.Enabled = true;
                tabUrl.Enabled = true;
                btnCopy.Enabled = true;
                ProcessClearURLText = null;
            }
        }

        /// <summary>
        /// Actions to perform whitelist export button click
        /// </summary>
        /// <param name="sender">Object which raised the event</param>
        /// <param name="e">Event occured argument</param>
        private void btnExpWhite_Click(object sender, EventArgs e)
        {
            StreamWriter objSW = null;
            string strURL;
            try
            {
                SFD.Filter = "Text Files|*.txt";
                SFD.Title = "Save as a Text File";
                if (SFD.ShowDialog() == DialogResult.OK && SFD.FileName != "")
                {
                    objSW = new StreamWriter(SFD.FileName);
                    foreach (ListViewItem item in lvwWhite.Items)
                    {
                        strURL = item.Text;
                        objSW.WriteLine(strURL);
                    }
                    objSW.Close();
                }
            }

            catch (System.Exception excep)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
                MessageBox.Show(excep.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                objSW = null;
            }
        }

        /// <summary>
        /// Actions to perform on category button click
        /// </summary>
        /// <param name="sender">Object which raised the event</param>
        /// <param name="e">Event occured argument</param>
        private void btnCategoryFilter_Click(object sender, EventArgs e)
        {
            try
            {
                // The category filter dialog is modal and owned by this dialog, which is how
                // EnableAllControls and Load recognise the reverse case. The global reference is
                // cleared after it closes.
                Config.g_frmCategoryFilter = new frmCategoryFilter();
                Config.g_frmCategoryFilter.Owner = this;
                Config.g_frmCategoryFilter.ShowDialog();
            }
            catch (System.Exception excep)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
            }
            finally
            {
                Config.g_frmCategoryFilter = null;
            }
        }
        

        private void tabWhite_Click(object sender, EventArgs e)
        {

        }

        private void lnkStatus_MouseHover(object sender, EventArgs e)
        {
            // The tooltip is chosen from the link text, so it must match the two values set by
            // setHTTPSStatus.
            if (lnkStatus.Text == "Advanced")
            {
                ToolTipHTTPS.SetToolTip(lnkStatus, "Allow or block full URLs. Warning message will be displayed.");
            }
            else if (lnkStatus.Text == "Simple")
            {
                ToolTipHTTPS.SetToolTip(lnkStatus, "Allow or block top-level domains only. Warning message will not be displayed.");
            }
        }

        private void lnkStatus_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                frmHTTPSSettings objHttps = new frmHTTPSSettings();
                objHttps.ShowDialog(this);

            }
            catch (System.Exception excep)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
            }
        }


        #region Function/ Sub

        private static System.Collections.ArrayList GetSelectedWhiteURLs()
        {
            System.Collections.ArrayList strselectedURLs = null;
            try
            {
                strselectedURLs = new System.Collections.ArrayList();
                // Called through lvwURL.Invoke, and any control of this form runs it on the UI
                // thread. Only the selected allowed URLs are collected.
                foreach (ListViewItem item in Config.g_frmURLFilter.lvwWhite.Items)
                {
                    if (item.Selected == true)
                    {
                        strselectedURLs.Add(item.Text);
                    }
                }
                return strselectedURLs;
            }
            catch (System.Exception excep)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
            }
            return strselectedURLs;
        }

        private static System.Collections.ArrayList GetSelectedBlackURLs()
        {
            System.Collections.ArrayList strselectedURLs = null;
            try
            {
                strselectedURLs = new System.Collections.ArrayList();
                // Only the selected blocked URLs are collected, as text, so later removals do not
                // depend on the list items.
                foreach (ListViewItem item in Config.g_frmURLFilter.lvwBlack.Items)
                {
                    if (item.Selected == true)
                    {
                        strselectedURLs.Add(item.Text);
                    }
                }
                return strselectedURLs;
            }
            catch (System.Exception excep)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
            }
            return strselectedURLs;
        }

        /// <summary>
        /// Runs on a worker thread started by btnMoveBack_Click. The current target tab decides
        /// whether allowed or blocked entries return to the shared list.
        /// </summary>
        private static void MoveBackURLs()
        {
            System.Collections.ArrayList strselectedURLs = null;
            addDelegate ProcessAdd = null;
            DisplayDelegate ProcessURLDis = null;
            VisLoading ProcessVisLoad = null;
            inVisLoading ProcessInLoad = null;
            RemListItem ProcessRemItem = null;
            SelectedCount ProcessURLCount = null;
            SelectedTab ProcessURLTab = null;
            ClearURLText ProcessClearURLText = null;
            lvwURLsCollection ProcessLVW = null;
            bool blnInsert = false;
            bool blnTouched = false;
            bool blnRemove = false;
            bool blnCustomAllow = false;
            string strURL = null;
            int intTabSel = 0;
            DisableControls ProcessDisControls = null;
            EnableControls ProcessEnableControls = null;
            EnableApplyToClients ProcessEnableApply = null; ;
            lvwSortDel ProcessSort = null;
            SetColumsWidthWhiteList ProcessWidthWhite = null;
            SetColumsWidthBlackList ProcessWidthBlack = null;
            SetColumsWidthURlList ProcessWidthUrl = null;
            try
            {
                strselectedURLs = new System.Collections.ArrayList();
                ProcessAdd = new addDelegate(Config.g_frmURLFilter.lvwURL.Items.Add);
                ProcessURLDis = new DisplayDelegate(DisplayStatusMessage);
                ProcessVisLoad = new VisLoading(makePanelVisible);
                ProcessInLoad = new inVisLoading(makePanelInVisible);
                CheckListItem ProcessChkItem = new CheckListItem(UrlListItemCheck);
                ProcessDisControls = new DisableControls(DisableAllControls);
                ProcessEnableControls = new EnableControls(EnableAllControls);
                ShowMessages ProcessMessage = new ShowMessages(ShowMessage);
                ProcessURLCount = new SelectedCount(GetURLSelectedCount);
                // This count and the selection below are read on the UI thread through Invoke
                // before any database work.
                int intCount = (int)Config.g_frmURLFilter.lvwURL.Invoke(ProcessURLCount);
                ProcessClearURLText = new ClearURLText(ClearURLTextBox);
                ProcessURLTab = new SelectedTab(GetURLSelectedTab);
                intTabSel = (int)Config.g_frmURLFilter.TabBW.Invoke(ProcessURLTab);
                ProcessEnableApply = new EnableApplyToClients(EnableApply);
                ProcessSort = new lvwSortDel(lvwSort);
                ProcessWidthWhite = new SetColumsWidthWhiteList(SetColumnWidth_AllowedList);
                ProcessWidthBlack = new SetColumsWidthBlackList(SetColumnWidth_BlockedList);
                ProcessWidthUrl = new SetColumsWidthURlList(SetColumnWidth_URLList);
                // On the allowed tab, the selected allowed URLs go back to the shared list with
                // image 2. In custom mode they are removed from the schedule's custom list instead
                // of the group's list.
                if (intTabSel == 0)
                {
                    blnRemove = true;
                    ProcessLVW = new lvwURLsCollection(GetSelectedWhiteURLs);
                    ProcessRemItem = new RemListItem(RemoveWhiteListItem);
                    // GetSelectedWhiteURLs reads lvwWhite even though it is invoked through
                    // lvwURL. Any control of this form runs the delegate on the same UI thread.
                    strselectedURLs = (System.Collections.ArrayList)Config.g_frmURLFilter.lvwURL.Invoke(ProcessLVW);
                    // The loading panel appears and controls lock only when at least 8 URLs
                    // (intURLDisplayLimit) are moved. Smaller moves run without the panel.
                    if (Config.g_frmURLFilter != null && Config.g_frmURLFilter.InvokeRequired && strselectedURLs.Count >= Config.g_frmURLFilter.intURLDisplayLimit)
                    {
                        Config.g_frmURLFilter.Invoke(ProcessVisLoad);
                        Config.g_frmURLFilter.Invoke(ProcessDisControls);
                        Config.g_frmURLFilter.lvwWhite.Invoke(ProcessURLDis, new object[] { "Moving URLs... " });
                    }
                    for (int intArrayIndex = 0; intArrayIndex <= strselectedURLs.Count - 1; intArrayIndex++)
                    {
                        if (strselectedURLs[intArrayIndex].ToString() != "" && Config.g_frmURLFilter.m_blnURLload)
                        {
                            if (Config.g_frmURLFilter.lvwWhite.InvokeRequired)
                            {
                                Config.g_frmURLFilter.lvwWhite.Invoke(ProcessURLDis, new object[] { "Moving URLs... " });
                            }
                            strURL = strselectedURLs[intArrayIndex].ToString();
                            if (Config.g_frmURLFilter.blnCustom)
                            {
                                if (Config.g_frmURLFilter.m_blnURLload)
                                {
                                    blnCustomAllow = Config.g_frmURLFilter.m_objURL.RemoveFromCustomList(strURL, Config.g_frmURLFilter.m_intCustomSCHid.ToString());
                                }
                            }
                            else
                            {
                                if (Config.g_frmURLFilter.m_blnURLload)
                                {
                                    blnCustomAllow = Config.g_frmURLFilter.m_objURL.RemoveFromList(true, strURL, Config.g_frmURLFilter.m_intURLGroup.ToString());
                                }
                            }

                            // The view changes only after the database removal succeeds. The URL
                            // then leaves the allowed list and joins the shared list.
                            if (blnCustomAllow)
                            {
                                if (Config.g_frmURLFilter.lvwWhite.InvokeRequired)
                                {
                                    Config.g_frmURLFilter.lvwWhite.Invoke(ProcessRemItem, new object[] { strselectedURLs[intArrayIndex].ToString() });
                                    Config.g_frmURLFilter.lvwWhite.Invoke(ProcessAdd, new object[] { strselectedURLs[intArrayIndex].ToString(), 2 });
                                }
                                blnTouched = true;
                            }
                            if (blnRemove)
                            {
                                Config.g_frmURLFilter.m_intTotalURLcount++;
                                if (Config.g_frmURLFilter.m_intTotalURLcount % m_cINTURLLIMIT == 0)
                                {
                                    if (Config.g_frmURLFilter.lvwWhite.InvokeRequired)
                                    {
                                        Config.g_frmURLFilter.lvwWhite.Invoke(ProcessURLDis, new object[] { "Moving URLs... " + Config.g_frmURLFilter.m_intTotalURLcount.ToString() });
                                    }
                                }
                            }
                        }
                    }
                    if (blnTouched)
                    {
                        Config.g_frmURLFilter.m_blnRemove = true;
                        if (Config.g_frmURLFilter != null)
                        {
                            if (Config.g_frmURLFilter.InvokeRequired)
                            {
                                Config.g_frmURLFilter.Invoke(ProcessEnableApply);
                            }
                            if (Config.g_frmURLFilter.lvwWhite.InvokeRequired)
                            {
                                Config.g_frmURLFilter.lvwWhite.Invoke(ProcessWidthWhite);
                            }
                        }
                    }
                    blnTouched = false;
                }
                else if (intTabSel == 1)
                {
                    // On the blocked tab, the selected blocked URLs go back to the shared list
                    // with image 2.
                    blnRemove = true;
                    ProcessLVW = new lvwURLsCollection(GetSelectedBlackURLs);
                    ProcessRemItem = new RemListItem(RemoveBlackListItem);
                    strselectedURLs = (System.Collections.ArrayList)Config.g_frmURLFilter.lvwURL.Invoke(ProcessLVW);
                    if (Config.g_frmURLFilter != null && Config.g_frmURLFilter.InvokeRequired && strselectedURLs.Count >= Config.g_frmURLFilter.intURLDisplayLimit)
                    {
                        Config.g_frmURLFilter.Invoke(ProcessVisLoad);
                        Config.g_frmURLFilter.Invoke(ProcessDisControls);
                        Config.g_frmURLFilter.lvwWhite.Invoke(ProcessURLDis, new object[] { "Moving URLs... " });
                    }
                    for (int intArrayIndex = 0; intArrayIndex <= strselectedURLs.Count - 1; intArrayIndex++)
                    {
                        if (strselectedURLs[intArrayIndex].ToString() != "" && Config.g_frmURLFilter.m_blnURLload)
                        {
                            strURL = strselectedURLs[intArrayIndex].ToString();
                            // In custom blocked mode, removal uses the schedule's custom list
                            // keyed by m_intCustomSCHid.
                            if (Config.g_frmURLFilter.blnBlocked)
                            {
                                if (Config.g_frmURLFilter.m_blnURLload)
                                {
                                    blnInsert = Config.g_frmURLFilter.m_objURL.RemoveFromCustomList(strURL, Config.g_frmURLFilter.m_intCustomSCHid.ToString());
                                }
                            }
                            else
                            {
                                if (Config.g_frmURLFilter.m_blnURLload)
                                {
                                    blnInsert = Config.g_frmURLFilter.m_objURL.RemoveFromList(false, strURL, Config.g_frmURLFilter.m_intURLGroup.ToString());
                                }
                            }

                            if (blnInsert)
                            {
                                if (Config.g_frmURLFilter.lvwWhite.InvokeRequired)
                                {
                                    Config.g_frmURLFilter.lvwWhite.Invoke(ProcessRemItem, new object[] { strselectedURLs[intArrayIndex].ToString() });
                                    Config.g_frmURLFilter.lvwWhite.Invoke(ProcessAdd, new object[] { strselectedURLs[intArrayIndex].ToString(), 2 });
                                }
                                blnTouched = true;
                            }
                            if (blnRemove)
                            {
                                Config.g_frmURLFilter.m_intTotalURLcount++;
                                if (Config.g_frmURLFilter.m_intTotalURLcount % m_cINTURLLIMIT == 0)
                                {
                                    if (Config.g_frmURLFilter.lvwWhite.InvokeRequired)
                                    {
                                        Config.g_frmURLFilter.lvwWhite.Invoke(ProcessURLDis, new object[] { "Moving URLs... " + Config.g_frmURLFilter.m_intTotalURLcount.ToString() });
                                    }
                                }
                            }
                        }
                    }
                    if (blnTouched)
                    {
                        Config.g_frmURLFilter.m_blnRemove = true;
                        if (Config.g_frmURLFilter != null)
                        {
                            if (Config.g_frmURLFilter.InvokeRequired)
                            {
                                Config.g_frmURLFilter.Invoke(ProcessEnableApply);
                            }
                            if (Config.g_frmURLFilter.lvwWhite.InvokeRequired)
                            {
                                Config.g_frmURLFilter.lvwWhite.Invoke(ProcessWidthBlack);
                            }
                        }
                    }
                    blnTouched = false;
                }
                // Clearing the text box, hiding the panel, re-enabling controls and sorting the
                // shared list happen only when this runs on a worker thread, as it does from
                // btnMoveBack_Click.
                if (Config.g_frmURLFilter != null && Config.g_frmURLFilter.InvokeRequired)
                {
                    Config.g_frmURLFilter.Invoke(ProcessClearURLText);
                    Config.g_frmURLFilter.Invoke(ProcessInLoad);
                    Config.g_frmURLFilter.Invoke(ProcessEnableControls);
                    Config.g_frmURLFilter.Invoke(ProcessSort, new object[] { "1" });
                    if (Config.g_frmURLFilter.lvwURL.InvokeRequired)
                    {
                        Config.g_frmURLFilter.lvwURL.Invoke(ProcessWidthUrl);
                    }
                }
            }
            catch (System.Threading.ThreadAbortException)
            {
            }
            catch (System.Threading.ThreadInterruptedException)
            {
            }
            catch (System.Exception excep)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
            }
            finally
            {
                ProcessAdd = null;
                ProcessURLDis = null;
                ProcessVisLoad = null;
                ProcessInLoad = null;
                ProcessRemItem = null;
                ProcessURLCount = null;
                ProcessClearURLText = null;
                ProcessURLTab = null;
                ProcessLVW = null;
                ProcessDisControls = null;
                ProcessEnableControls = null;
                ProcessEnableApply = null;
                ProcessSort = null;
                // The shared progress counter is reset here so the next worker starts from 0.
                Config.g_frmURLFilter.m_intTotalURLcount = 0;
                strselectedURLs = null;
                ProcessWidthWhite = null;
                ProcessWidthBlack = null;
                ProcessWidthUrl = null;
            }
        }

        /// <summary>
        /// Actions to perform on move to items button click
        /// </summary>
        /// <param name="sender">Object which raised the event</param>
        /// <param name="e">Event occured argument</param>
        private void btnMoveTo_Click(object sender, EventArgs e)
        {
            try
            {
                // The flag is reset so a previous Cancel does not stop this move at once.
                Config.g_frmURLFilter.m_blnURLload = true;
                threadUser = new Thread(new System.Threading.ThreadStart(MoveToURLs));
                threadUser.Start();
            }
            catch (System.Threading.ThreadAbortException)
            {
            }
            catch (System.Threading.ThreadInterruptedException)
            {
            }
            catch (System.Exception excep)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
                MessageBox.Show(System.Runtime.InteropServices.Marshal.GetHRForException(excep) + ": " + excep.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private static int GetURLSelectedTab()
        {
            int intTab = 0;
            try
            {
                // Tabs are identified by Name, so the result stays correct after Load removes one
                // tab in custom mode. A tab with any other name, or a failure, gives 0, the
                // allowed side.
                if (Config.g_frmURLFilter.TabBW.SelectedTab.Name == "tabWhite")
                {
                    intTab = 0;
                }
                else if (Config.g_frmURLFilter.TabBW.SelectedTab.Name == "tabBlack")
                {
                    intTab = 1;
                }
                return intTab;
            }
            catch (System.Exception excep)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
            }
            return intTab;
        }

        private delegate void ClearURLText();

        /// <summary>
        /// Invoked from workers so that SelectedItems is read on the UI thread.
        /// </summary>
        private static int GetURLSelectedCount()
        {
            int intCount = 0;
            try
            {
                intCount = Config.g_frmURLFilter.lvwURL.SelectedItems.Count;
                return intCount;
            }
            catch (System.Exception excep)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
            }
            return intCount;
        }

        private delegate int SelectedCount();

        private delegate int SelectedTab();

        private static System.Collections.ArrayList GetSelectedURLs()
        {
            System.Collections.ArrayList strselectedURLs = null;
            try
            {
                strselectedURLs = new System.Collections.ArrayList();
                // The selection is copied as text so the worker can keep using it while items are
                // removed from the view.
                foreach (ListViewItem item in Config.g_frmURLFilter.lvwURL.Items)
                {
                    if (item.Selected == true)
                    {
                        strselectedURLs.Add(item.Text);
                    }
                }
                return strselectedURLs;
            }
            catch (System.Exception excep)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
            }
            return strselectedURLs;
        }

        /// <summary>
        /// Runs on a worker thread started by btnMoveTo_Click, a double-click or Enter in the
        /// shared list. The current target tab decides whether the selected shared URLs become
        /// allowed or blocked.
        /// </summary>
        private static void MoveToURLs()
        {
            System.Collections.ArrayList strselectedURLs = null;
            addDelegate ProcessAdd = null;
            DisplayDelegate ProcessURLDis = null;
            VisLoading ProcessVisLoad = null;
            inVisLoading ProcessInLoad = null;
            RemListItem ProcessRemItem = null;
            SelectedCount ProcessURLCount = null;
            SelectedTab ProcessURLTab = null;
            ClearURLText ProcessClearURLText = null;
            lvwURLsCollection ProcessLVW = null;
            bool blnInsert = false;
            bool blnTouched = false;
            bool blnRemove = false;
            bool blnCustomInsert = false;
            ListViewItem objItemAdd = null;
            string strURL = null;
            int intCount;
            int intTabSel;
            DisableControls ProcessDisControls = null;
            EnableControls ProcessEnableControls = null;
            EnableApplyToClients ProcessEnableApply = null; ;
            lvwSortDel ProcessSort = null;

            SetColumsWidthWhiteList ProcessWidthWhite = null;
            SetColumsWidthBlackList ProcessWidthBlack = null;
            try
            {
                strselectedURLs = new System.Collections.ArrayList();
                ProcessURLDis = new DisplayDelegate(DisplayStatusMessage);
                ProcessVisLoad = new VisLoading(makePanelVisible);
                ProcessInLoad = new inVisLoading(makePanelInVisible);
                CheckListItem ProcessChkItem = new CheckListItem(UrlListItemCheck);
                ProcessRemItem = new RemListItem(RemoveListItem);
                ShowMessages ProcessMessage = new ShowMessages(ShowMessage);
                ProcessURLCount = new SelectedCount(GetURLSelectedCount);
                // The selected count and URLs are read through Invoke on the UI thread before the
                // target tab is known.
                intCount = (int)Config.g_frmURLFilter.lvwURL.Invoke(ProcessURLCount);
                ProcessClearURLText = new ClearURLText(ClearURLTextBox);
                ProcessURLTab = new SelectedTab(GetURLSelectedTab);
                intTabSel = (int)Config.g_frmURLFilter.TabBW.Invoke(ProcessURLTab);
                ProcessSort = new lvwSortDel(lvwSort);
                ProcessDisControls = new DisableControls(DisableAllControls);
                ProcessEnableControls = new EnableControls(EnableAllControls);
                ProcessEnableApply = new EnableApplyToClients(EnableApply);
                ProcessWidthWhite = new SetColumsWidthWhiteList(SetColumnWidth_AllowedList);
                ProcessWidthBlack = new SetColumsWidthBlackList(SetColumnWidth_BlockedList);
                SetColumsWidthURlList ProcessWidthUrl = new SetColumsWidthURlList(SetColumnWidth_URLList);

                ProcessLVW = new lvwURLsCollection(GetSelectedURLs);
                strselectedURLs = (System.Collections.ArrayList)Config.g_frmURLFilter.lvwURL.Invoke(ProcessLVW);

                // With nothing selected, no insert happens, but the panel, controls and sort below
                // are still reset.
                if (intCount != 0)
                {
                    if (intTabSel == 0)
                    {
                        // The size warning is checked before the move, so it reflects the list
                        // size before these URLs are added.
                        if (Config.g_frmURLFilter.lvwWhite.Items.Count > 1000)
                            MessageBox.Show("The Allowed list contains more than 1000 URLs. This may slow down your browsing speed. Please remove unnecessary items from the Allowed list for better performance.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        ProcessAdd = new addDelegate(Config.g_frmURLFilter.lvwWhite.Items.Add);
                    }
                    else if (intTabSel == 1)
                    {
                        if (Config.g_frmURLFilter.lvwBlack.Items.Count > 1000)
                            MessageBox.Show("The Blocked list contains more than 1000 URLs. This may slow down your browsing speed. Please remove unnecessary items from the Blocked list for better performance.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        ProcessAdd = new addDelegate(Config.g_frmURLFilter.lvwBlack.Items.Add);
                    }
                    // The panel and the control lock are used only for moves of 8 or more URLs.
                    if (Config.g_frmURLFilter != null && Config.g_frmURLFilter.InvokeRequired && strselectedURLs.Count >= Config.g_frmURLFilter.intURLDisplayLimit)
                    {

                        Config.g_frmURLFilter.Invoke(ProcessVisLoad);
                        Config.g_frmURLFilter.Invoke(ProcessDisControls);
                    }
                    if (Config.g_frmURLFilter != null && Config.g_frmURLFilter.lvwWhite.InvokeRequired)
                    {
                        Config.g_frmURLFilter.lvwWhite.Invoke(ProcessURLDis, new object[] { "Moving URLs..." });
                    }
                    for (int intArrayIndex = 0; intArrayIndex <= strselectedURLs.Count - 1; intArrayIndex++)
                    {
                        if (strselectedURLs[intArrayIndex].ToString() != "" && Config.g_frmURLFilter.m_blnURLload)
                        {
                            strURL = strselectedURLs[intArrayIndex].ToString();
                            if (intTabSel == 0)
                            {
                                // In custom mode, allowed URLs go to the schedule's list by
                                // m_intCustomSCHid instead of the group's allowed list.
                                if (Config.g_frmURLFilter.blnCustom)
                                {
                                    blnCustomInsert = Config.g_frmURLFilter.m_objURL.insertCustomAllowedList(strURL, Config.g_frmURLFilter.m_intCustomSCHid.ToString());
                                }
                                else
                                {
                                    if (Config.g_frmURLFilter.m_blnURLload)
                                    {
                                        blnCustomInsert = Config.g_frmURLFilter.m_objURL.insertWhiteList(strURL, Config.g_frmURLFilter.m_intURLGroup.ToString());
                                    }
                                }

                                // On success, the URL leaves the shared list and is added to the
                                // allowed list with image 0.
                                if (blnCustomInsert)
                                {
                                    if (Config.g_frmURLFilter.lvwWhite.InvokeRequired)
                                    {
                                        Config.g_frmURLFilter.lvwWhite.Invoke(ProcessRemItem, new object[] { strselectedURLs[intArrayIndex].ToString() });
                                    }
                                    objItemAdd = new ListViewItem(strURL, 0);
                                    if (Config.g_frmURLFilter.lvwWhite.InvokeRequired)
                                    {
                                        Config.g_frmURLFilter.lvwWhite.Invoke(ProcessAdd, new object[] { strselectedURLs[intArrayIndex].ToString(), 0 });
                                    }
                                    objItemAdd.Selected = true;
                                    blnTouched = true;
                                    if (blnRemove)
                                    {
                                        Config.g_frmURLFilter.m_intTotalURLcount++;
                                        if (Config.g_frmURLFilter.m_intTotalURLcount % m_cINTURLLIMIT == 0)
                                        {
                                            if (Config.g_frmURLFilter.lvwWhite.InvokeRequired)
                                            {
                                                Config.g_frmURLFilter.lvwWhite.Invoke(ProcessURLDis, new object[] { "Moving URLs... " + Config.g_frmURLFilter.m_intTotalURLcount.ToString() });
                                            }
                                        }
                                    }
                                    if (Config.g_frmURLFilter.lvwWhite.InvokeRequired)
                                    {
                                        Config.g_frmURLFilter.lvwWhite.Invoke(ProcessWidthWhite);
                                    }
                                }
                            }
                            else if (intTabSel == 1)
                            {
                                // In custom blocked mode, the same custom-list insert is used as
                                // for allowed URLs, keyed by m_intCustomSCHid.
                                if (Config.g_frmURLFilter.blnBlocked)
                                {
                                    blnInsert = Config.g_frmURLFilter.m_objURL.insertCustomAllowedList(strURL, Config.g_frmURLFilter.m_intCustomSCHid.ToString());
                                }
                                else
                                {
                                    blnInsert = Config.g_frmURLFilter.m_objURL.insertBlackList(strURL, Config.g_frmURLFilter.m_intURLGroup.ToString());
                                }

                                // On success, the URL leaves the shared list and is added to the
                                // blocked list with image 1.
                                if (blnInsert)
                                {
                                    if (Config.g_frmURLFilter.lvwWhite.InvokeRequired)
                                    {
                                        Config.g_frmURLFilter.lvwWhite.Invoke(ProcessRemItem, new object[] { strselectedURLs[intArrayIndex].ToString() });
                                    }
                                    objItemAdd = new ListViewItem(strURL, 1);
                                    if (Config.g_frmURLFilter.lvwBlack.InvokeRequired)
                                    {
                                        Config.g_frmURLFilter.lvwBlack.Invoke(ProcessAdd, new object[] { strselectedURLs[intArrayIndex].ToString(), 1 });
                                    }
                                    objItemAdd.Selected = true;
                                    blnTouched = true;
                                    if (blnRemove)
                                    {
                                        Config.g_frmURLFilter.m_intTotalURLcount++;
                                        if (Config.g_frmURLFilter.m_intTotalURLcount % m_cINTURLLIMIT == 0)
                                        {
                                            if (Config.g_frmURLFilter.lvwWhite.InvokeRequired)
                                            {
                                                Config.g_frmURLFilter.lvwWhite.Invoke(ProcessURLDis, new object[] { "Moving URLs... " + Config.g_frmURLFilter.m_intTotalURLcount.ToString() });
                                            }
                                        }
                                    }
                                    if (Config.g_frmURLFilter.lvwWhite.InvokeRequired)
                                    {
                                        Config.g_frmURLFilter.lvwWhite.Invoke(ProcessWidthBlack);
                                    }
                                }
                            }
                            Config.g_frmURLFilter.m_blnRemove = true;
                        }
                    }
                    // Apply is enabled once any non-empty selected URL has been processed.
                    if (Config.g_frmURLFilter.m_blnRemove)
                    {
                        if (Config.g_frmURLFilter != null && Config.g_frmURLFilter.InvokeRequired)
                        {
                            Config.g_frmURLFilter.Invoke(ProcessEnableApply);
                        }
                    }
                }
                if (Config.g_frmURLFilter != null && Config.g_frmURLFilter.InvokeRequired)
                {
                    Config.g_frmURLFilter.Invoke(ProcessClearURLText);
                    Config.g_frmURLFilter.Invoke(ProcessInLoad);
                    Config.g_frmURLFilter.Invoke(ProcessEnableControls);
                    // Code "0" sorts both the allowed and the blocked list after a move.
                    Config.g_frmURLFilter.Invoke(ProcessSort, new object[] { "0" });
                }
            }
            catch (System.Threading.ThreadAbortException)
            {
            }
            catch (System.Threading.ThreadInterruptedException)
            {
            }
            catch (System.Exception excep)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
            }
            finally
            {
                strselectedURLs = null;
                ProcessAdd = null;
                ProcessURLDis = null;
                ProcessVisLoad = null;
                ProcessInLoad = null;
                ProcessRemItem = null;
                ProcessURLCount = null;
                ProcessClearURLText = null;
                ProcessURLTab = null;
                ProcessLVW = null;
                objItemAdd = null;
                ProcessDisControls = null;
                ProcessEnableControls = null;
                ProcessEnableApply = null;
                ProcessSort = null;
                Config.g_frmURLFilter.m_intTotalURLcount = 0;
                ProcessWidthWhite = null;
                ProcessWidthBlack = null;
            }
        }
        /// <summary>
        /// Actions to perfomrm on category combo index changed
        /// </summary>
        /// <param name="sender">Object which raised the event</param>
        /// <param name="e">Event occured argument</param>
        private void cmbCategory_SelectedIndexChanged(object sender, EventArgs e)
        {

            try
            {
                // The list load runs on a worker thread so the loading panel and Cancel stay
                // responsive. The field is cleared in finally, so Cancel cannot abort this load.
                threadUser = new Thread(new System.Threading.ThreadStart(LoadCategory));
                threadUser.Start();
            }
            catch (System.Exception excep)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
                MessageBox.Show(excep.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                threadUser = null;
            }
        }

        /// <summary>
        /// Actions to perform on apply button click
        /// </summary>
        /// <param name="sender">Object which raised the event</param>
        /// <param name="e">Event occured argument</param>
        private void btnApply_Click(object sender, EventArgs e)
        {
            try
            {
                // The command reaches clients only outside custom mode. In custom mode, Apply just
                // records blnChange and clears the pending flag, so closing the dialog afterwards
                // sends nothing either.
                if (m_blnRemove && !blnCustom)
                {
                    BCAddin.SendMessageToConsole(BCDataProcess.getCommandData(m_intURLGroup.ToString(), "0", "URL", BCAddin.intConsoleGroupType, BCAddin.strConsoleObjectName));
                    BCAddin.SendLogToConsole("UTY: URL filter form accessed:", 1, true);
                }
                // blnChange takes the flag's value before it is cleared, so code that opened the
                // dialog can still see that something changed.
                blnChange = m_blnRemove;
                m_blnRemove = false;
                btnApply.Enabled = false;
            }
            catch (System.Threading.ThreadAbortException)
            {
            }
            catch (System.Threading.ThreadInterruptedException)
            {
            }
            catch (System.Exception excep)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
                MessageBox.Show(excep.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                btnOk.Focus();
            }
        }

        /// <summary>
        /// Actions to perform on cancel button click
        /// </summary>
        /// <param name="sender">Object which raised the event</param>
        /// <param name="e">Event occured argument</param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // The flag is cleared before and after the pumping and the abort, so a worker that
                // reads it at any point sees false. The flag is read through both the field and
                // Config.g_frmURLFilter, which refer to the same dialog.
                Config.g_frmURLFilter.m_blnURLload = false;
                m_blnURLload = false;
                // Pumping lets pending Invoke calls from the worker finish before the panel is
                // hidden.
                Application.DoEvents();
                PnlLoading.Visible = false;
                pnlURL.Enabled = true;
                TabBW.Enabled = true;
                tabUrl.Enabled = true;
                btnCopy.Enabled = true;
                chkEnable.Enabled = true;
                Config.g_frmURLFilter.m_blnURLload = false;
                EnableAllControls();
                if (threadUser != null)
                {
                    // Abort is tried only when the state is exactly Running. A worker that is
                    // blocked inside Invoke or a wait reports WaitSleepJoin and is not aborted.
                    // Such a worker stops only when it next reads the cleared m_blnURLload flag.
                    // Every worker catches ThreadAbortException and returns quietly, so an abort
                    // ends it without logging.
                    if (threadUser.ThreadState == System.Threading.ThreadState.Running)
                    {
                        threadUser.Abort();
                    }
                }
                threadUser = null;
                Config.g_frmURLFilter.m_blnURLload = false;
                txtURL.Focus();
            }
            catch (System.Threading.ThreadAbortException)
            {
            }
            catch (System.Threading.ThreadInterruptedException)
            {
            }
            catch (System.Exception excep)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
            }
        }

        private void btnManage_Click(object sender, EventArgs e)
        {

        }

        private void frmURLfilter_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Closing stops the latest worker the same way Cancel does. Abort applies only to
                // a thread that is exactly Running, and the cleared flag stops the others.
                if (threadUser != null)
                {
                    if (threadUser.ThreadState == System.Threading.ThreadState.Running)
                    {
                        threadUser.Abort();
                    }
                }
                Config.g_frmURLFilter.m_blnURLload = false;
                threadUser = null;
                m_blnURLload = false;
            }
            catch (ThreadAbortException)
            {
            }
            catch (ThreadInterruptedException)
            {
            }
            catch (System.Exception excep)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
            }
        }

        private void btnMoveBack_Click(object sender, EventArgs e)
        {
            ClearURLText ProcessClearURLText = null;
            try
            {
                ProcessClearURLText = new ClearURLText(ClearURLTextBox);
                m_intTotalURLcount = 0;
                // Each new worker starts with the cancel flag set to true, after any earlier
                // Cancel.
                Config.g_frmURLFilter.m_blnURLload = true;
                threadUser = new Thread(new System.Threading.ThreadStart(MoveBackURLs));
                threadUser.Start();
            }
            catch (System.Threading.ThreadAbortException tax)
            {
                BCAddin.SendLogToConsole("Thread Abort Exception: "+System.Runtime.InteropServices.Marshal.GetHRForException(tax) + ": " + tax.Message + Environment.NewLine + tax.StackTrace, 0, true);
            }
            catch (System.Threading.ThreadInterruptedException tix)
            {
                BCAddin.SendLogToConsole("Thread Interrupt Exception: " + System.Runtime.InteropServices.Marshal.GetHRForException(tix) + ": " + tix.Message + Environment.NewLine + tix.StackTrace, 0, true);
            }
            catch (System.Exception excep)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
            }
            finally
            {
                // This runs right after the worker starts, not after it finishes. Exactly 15 or
                // fewer target items restores the width of 283.
                if (lvwURL.Items.Count > 15)
                {
                    lvwURL.Columns[0].Width = m_cINTADJUSTEDCOLUMNWIDTH;
                }
                if (lvwWhite.Items.Count < 16)
                {
                    lvwWhite.Columns[0].Width = m_cINTNORMALCOLUMNWIDTH;
                }
                if (lvwBlack.Items.Count < 16)
                {
                    lvwBlack.Columns[0].Width = m_cINTNORMALCOLUMNWIDTH;
                }
                TabBW.Enabled = true;
                tabUrl.Enabled = true;
                btnCopy.Enabled = true;
            }
            ProcessClearURLText = null;
        }

        #endregion Function/ Sub

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmURLfilter));
            this.SFD = new System.Windows.Forms.SaveFileDialog();
            this.ToolTipURL = new System.Windows.Forms.ToolTip(this.components);
            this.OFD = new System.Windows.Forms.OpenFileDialog();
            this.TmrInitial = new System.Windows.Forms.Timer(this.components);
            this.cMnuList = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuRemove = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlURL = new System.Windows.Forms.Panel();
            this.lnkStatus = new System.Windows.Forms.LinkLabel();
            this.lblHTTPS = new System.Windows.Forms.Label();
            this.btnCategoryFilter = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCopy = new System.Windows.Forms.Button();
            this.cmbCategory = new System.Windows.Forms.ComboBox();
            this.lblHeader = new System.Windows.Forms.Label();
            this.btnApply = new System.Windows.Forms.Button();
            this.PBURL = new System.Windows.Forms.PictureBox();
            this.btnManage = new System.Windows.Forms.Button();
            this.lblUrl = new System.Windows.Forms.Label();
            this.GBtitle = new System.Windows.Forms.GroupBox();
            this.txtGroupName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnMoveBack = new System.Windows.Forms.Button();
            this.btnMoveTo = new System.Windows.Forms.Button();
            this.ilsURL = new System.Windows.Forms.ImageList(this.components);
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.Label7 = new System.Windows.Forms.Label();
            this.chkEnable = new System.Windows.Forms.CheckBox();
            this.ToolTipHTTPS = new System.Windows.Forms.ToolTip(this.components);
            this.PnlLoading = new BelreRix.CustomPanel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblLoading = new System.Windows.Forms.Label();
            this.PicImage = new System.Windows.Forms.PictureBox();
            this.lblURLcount = new System.Windows.Forms.Label();
            this.tabUrl = new CSharpCustomTabControl.CustomTabControl();
            this.taburlfilter = new System.Windows.Forms.TabPage();
            this.btnRemove = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.txtURL = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.lvwURL = new ListViewSorter.MyListView();
            this.CHurl = new System.Windows.Forms.ColumnHeader();
            this.lnkHelp = new System.Windows.Forms.LinkLabel();
            this.TabBW = new CSharpCustomTabControl.CustomTabControl();
            this.tabWhite = new System.Windows.Forms.TabPage();
            this.btnExpWhite = new System.Windows.Forms.Button();
            this.lvwWhite = new ListViewSorter.MyListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.btnImpWhite = new System.Windows.Forms.Button();
            this.tabBlack = new System.Windows.Forms.TabPage();
            this.btnExpBlack = new System.Windows.Forms.Button();
            this.btnImpBlack = new System.Windows.Forms.Button();
            this.lvwBlack = new ListViewSorter.MyListView();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.cMnuList.SuspendLayout();
            this.pnlURL.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PBURL)).BeginInit();
            this.GBtitle.SuspendLayout();
            this.PnlLoading.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PicImage)).BeginInit();
            this.tabUrl.SuspendLayout();
            this.taburlfilter.SuspendLayout();
            this.TabBW.SuspendLayout();
            this.tabWhite.SuspendLayout();
            this.tabBlack.SuspendLayout();
            this.SuspendLayout();
            // 
            // ToolTipURL
            // 
            this.ToolTipURL.AutoPopDelay = 5000;
            this.ToolTipURL.InitialDelay = 100;
            this.ToolTipURL.ReshowDelay = 100;
            // 
            // TmrInitial
            // 
            this.TmrInitial.Tick += new System.EventHandler(this.TmrInitial_Tick);
            // 
            // cMnuList
            // 
            this.cMnuList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuRemove});
            this.cMnuList.Name = "cMnuList";
            this.cMnuList.Size = new System.Drawing.Size(118, 26);
            // 
            // mnuRemove
            // 
            this.mnuRemove.Name = "mnuRemove";
            this.mnuRemove.Size = new System.Drawing.Size(117, 22);
            this.mnuRemove.Text = "Remove";
            this.mnuRemove.Click += new System.EventHandler(this.mnuRemove_Click);
            // 
            // pnlURL
            // 
            this.pnlURL.Controls.Add(this.lnkStatus);
            this.pnlURL.Controls.Add(this.lblHTTPS);
            this.pnlURL.Controls.Add(this.btnCategoryFilter);
            this.pnlURL.Controls.Add(this.btnOk);
            this.pnlURL.Controls.Add(this.btnCopy);
            this.pnlURL.Controls.Add(this.cmbCategory);
            this.pnlURL.Controls.Add(this.lblHeader);
            this.pnlURL.Controls.Add(this.btnApply);
            this.pnlURL.Controls.Add(this.PBURL);
            this.pnlURL.Controls.Add(this.btnManage);
            this.pnlURL.Controls.Add(this.lblUrl);
            this.pnlURL.Controls.Add(this.GBtitle);
            this.pnlURL.Controls.Add(this.btnMoveBack);
            this.pnlURL.Controls.Add(this.btnMoveTo);
            this.pnlURL.Location = new System.Drawing.Point(-1, -1);
            this.pnlURL.Name = "pnlURL";
            this.pnlURL.Size = new System.Drawing.Size(691, 495);
            this.pnlURL.TabIndex = 4;
            // 
            // lnkStatus
            // 
            this.lnkStatus.AutoSize = true;
            this.lnkStatus.LinkColor = System.Drawing.Color.Red;
            this.lnkStatus.Location = new System.Drawing.Point(86, 465);
            this.lnkStatus.Name = "lnkStatus";
            this.lnkStatus.Size = new System.Drawing.Size(37, 13);
            this.lnkStatus.TabIndex = 46;
            this.lnkStatus.TabStop = true;
            this.lnkStatus.Text = "Simple";
            this.lnkStatus.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkStatus_LinkClicked);
            this.lnkStatus.MouseHover += new System.EventHandler(this.lnkStatus_MouseHover);
            // 
            // lblHTTPS
            // 
            this.lblHTTPS.AutoSize = true;
            this.lblHTTPS.BackColor = System.Drawing.Color.Transparent;
            this.lblHTTPS.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHTTPS.ForeColor = System.Drawing.SystemColors.Highlight;
            this.lblHTTPS.Location = new System.Drawing.Point(7, 465);
            this.lblHTTPS.Name = "lblHTTPS";
            this.lblHTTPS.Size = new System.Drawing.Size(83, 13);
            this.lblHTTPS.TabIndex = 35;
            this.lblHTTPS.Text = "HTTPS Filtering:";
            // 
            // btnCategoryFilter
            // 
            this.btnCategoryFilter.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCategoryFilter.Location = new System.Drawing.Point(253, 461);
            this.btnCategoryFilter.Name = "btnCategoryFilter";
            this.btnCategoryFilter.Size = new System.Drawing.Size(109, 21);
            this.btnCategoryFilter.TabIndex = 2;
            this.btnCategoryFilter.Text = "Category Filtering";
            this.btnCategoryFilter.UseVisualStyleBackColor = true;
            this.btnCategoryFilter.Click += new System.EventHandler(this.btnCategoryFilter_Click);
            // 
            // btnOk
            // 
            this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnOk.Location = new System.Drawing.Point(478, 461);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(86, 21);
            this.btnOk.TabIndex = 4;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCopy
            // 
            this.btnCopy.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCopy.Location = new System.Drawing.Point(368, 461);
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Size = new System.Drawing.Size(104, 21);
            this.btnCopy.TabIndex = 3;
            this.btnCopy.Text = "&Copy URL Filter";
            this.btnCopy.UseVisualStyleBackColor = true;
            this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
            // 
            // cmbCategory
            // 
            this.cmbCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCategory.Location = new System.Drawing.Point(261, 3);
            this.cmbCategory.Name = "cmbCategory";
            this.cmbCategory.Size = new System.Drawing.Size(121, 21);
            this.cmbCategory.TabIndex = 36;
            this.cmbCategory.Visible = false;
            this.cmbCategory.SelectedIndexChanged += new System.EventHandler(this.cmbCategory_SelectedIndexChanged);
            // 
            // lblHeader
            // 
            this.lblHeader.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblHeader.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeader.ForeColor = System.Drawing.Color.Green;
            this.lblHeader.Location = new System.Drawing.Point(47, 9);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(112, 21);
            this.lblHeader.TabIndex = 45;
            this.lblHeader.Text = "URL Filter";
            // 
            // btnApply
            // 
            this.btnApply.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnApply.Location = new System.Drawing.Point(570, 461);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(109, 21);
            this.btnApply.TabIndex = 5;
            this.btnApply.Text = "Apply to Clients";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // PBURL
            // 
            this.PBURL.Image = global::VeldeRel.Properties.Resources.URLFilter;
            this.PBURL.Location = new System.Drawing.Point(9, 11);
            this.PBURL.Name = "PBURL";
            this.PBURL.Size = new System.Drawing.Size(34, 34);
            this.PBURL.TabIndex = 42;
            this.PBURL.TabStop = false;
            // 
            // btnManage
            // 
            this.btnManage.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnManage.Location = new System.Drawing.Point(388, 3);
            this.btnManage.Name = "btnManage";
            this.btnManage.Size = new System.Drawing.Size(106, 21);
            this.btnManage.TabIndex = 37;
            this.btnManage.TabStop = false;
            this.btnManage.Text = "Manage &Category";
            this.btnManage.UseVisualStyleBackColor = true;
            this.btnManage.Visible = false;
            // 
            // lblUrl
            // 
            this.lblUrl.AutoSize = true;
            this.lblUrl.ForeColor = System.Drawing.SystemColors.Highlight;
            this.lblUrl.Location = new System.Drawing.Point(46, 31);
            this.lblUrl.Name = "lblUrl";
            this.lblUrl.Size = new System.Drawing.Size(467, 13);
            this.lblUrl.TabIndex = 44;
            this.lblUrl.Text = "URL Filter allows access to URLs in the Allowed List and denies access to URLs in the Blocked List";
            // 
            // GBtitle
            // 
            this.GBtitle.Controls.Add(this.txtGroupName);
            this.GBtitle.Controls.Add(this.label1);
            this.GBtitle.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.GBtitle.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.GBtitle.Location = new System.Drawing.Point(10, 47);
            this.GBtitle.Name = "GBtitle";
            this.GBtitle.Size = new System.Drawing.Size(670, 33);
            this.GBtitle.TabIndex = 33;
            this.GBtitle.TabStop = false;
            // 
            // txtGroupName
            // 
            this.txtGroupName.BackColor = System.Drawing.Color.White;
            this.txtGroupName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtGroupName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtGroupName.ForeColor = System.Drawing.Color.Crimson;
            this.txtGroupName.Location = new System.Drawing.Point(48, 12);
            this.txtGroupName.MaxLength = 30;
            this.txtGroupName.Name = "txtGroupName";
            this.txtGroupName.ReadOnly = true;
            this.txtGroupName.Size = new System.Drawing.Size(331, 14);
            this.txtGroupName.TabIndex = 34;
            this.txtGroupName.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label1.Location = new System.Drawing.Point(8, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 13);
            this.label1.TabIndex = 11;
            this.label1.Text = "Group:";
            // 
            // btnMoveBack
            // 
            this.btnMoveBack.BackColor = System.Drawing.Color.Transparent;
            this.btnMoveBack.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnMoveBack.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnMoveBack.Location = new System.Drawing.Point(326, 258);
            this.btnMoveBack.Name = "btnMoveBack";
            this.btnMoveBack.Size = new System.Drawing.Size(33, 21);
            this.btnMoveBack.TabIndex = 1;
            this.btnMoveBack.Text = "<<";
            this.btnMoveBack.UseVisualStyleBackColor = false;
            this.btnMoveBack.Click += new System.EventHandler(this.btnMoveBack_Click);
            // 
            // btnMoveTo
            // 
            this.btnMoveTo.BackColor = System.Drawing.Color.Transparent;
            this.btnMoveTo.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnMoveTo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnMoveTo.Location = new System.Drawing.Point(326, 233);
            this.btnMoveTo.Name = "btnMoveTo";
            this.btnMoveTo.Size = new System.Drawing.Size(33, 21);
            this.btnMoveTo.TabIndex = 0;
            this.btnMoveTo.Text = ">>";
            this.btnMoveTo.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnMoveTo.UseVisualStyleBackColor = false;
            this.btnMoveTo.Click += new System.EventHandler(this.btnMoveTo_Click);
            // 
            // ilsURL
            // 
            this.ilsURL.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilsURL.ImageStream")));
            this.ilsURL.TransparentColor = System.Drawing.Color.Transparent;
            this.ilsURL.Images.SetKeyName(0, "allowedURL16.png");
            this.ilsURL.Images.SetKeyName(1, "blockedURL16.png");
            this.ilsURL.Images.SetKeyName(2, "url16.png");
            // 
            // button1
            // 
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.button1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button1.Location = new System.Drawing.Point(235, 317);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(60, 20);
            this.button1.TabIndex = 10;
            this.button1.Text = "&Remove";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // button2
            // 
            this.button2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.button2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button2.Location = new System.Drawing.Point(179, 317);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(52, 20);
            this.button2.TabIndex = 9;
            this.button2.Text = "&Add";
            this.button2.UseVisualStyleBackColor = true;
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(5, 317);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(168, 20);
            this.textBox1.TabIndex = 8;
            // 
            // Label7
            // 
            this.Label7.AutoSize = true;
            this.Label7.BackColor = System.Drawing.Color.Transparent;
            this.Label7.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label7.Location = new System.Drawing.Point(7, 298);
            this.Label7.Name = "Label7";
            this.Label7.Size = new System.Drawing.Size(55, 13);
            this.Label7.TabIndex = 11;
            this.Label7.Text = "Enter URL";
            // 
            // chkEnable
            // 
            this.chkEnable.CheckAlign = System.Drawing.ContentAlignment.TopRight;
            this.chkEnable.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkEnable.Location = new System.Drawing.Point(566, 88);
            this.chkEnable.Margin = new System.Windows.Forms.Padding(0);
            this.chkEnable.Name = "chkEnable";
            this.chkEnable.Size = new System.Drawing.Size(109, 14);
            this.chkEnable.TabIndex = 3;
            this.chkEnable.Text = "Enable URL Filter  ";
            this.chkEnable.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.chkEnable.UseVisualStyleBackColor = true;
            this.chkEnable.Click += new System.EventHandler(this.chkEnable_Click);
            // 
            // ToolTipHTTPS
            // 
            this.ToolTipHTTPS.AutoPopDelay = 5000;
            this.ToolTipHTTPS.InitialDelay = 100;
            this.ToolTipHTTPS.IsBalloon = true;
            this.ToolTipHTTPS.ReshowDelay = 500;
            this.ToolTipHTTPS.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.ToolTipHTTPS.ToolTipTitle = "HTTPS Filtering Status";
            // 
            // PnlLoading
            // 
            this.PnlLoading.BackColor = System.Drawing.Color.Transparent;
            this.PnlLoading.BackColor2 = System.Drawing.Color.Transparent;
            this.PnlLoading.BorderColor = System.Drawing.SystemColors.Highlight;
            this.PnlLoading.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PnlLoading.Controls.Add(this.btnCancel);
            this.PnlLoading.Controls.Add(this.lblLoading);
            this.PnlLoading.Controls.Add(this.PicImage);
            this.PnlLoading.Controls.Add(this.lblURLcount);
            this.PnlLoading.Curvature = 7;
            this.PnlLoading.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.PnlLoading.GradientMode = BelreRix.LinearGradientMode.ForwardDiagonal;
            this.PnlLoading.Location = new System.Drawing.Point(236, 206);
            this.PnlLoading.Name = "PnlLoading";
            this.PnlLoading.Size = new System.Drawing.Size(214, 102);
            this.PnlLoading.TabIndex = 47;
            this.PnlLoading.Visible = false;
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = System.Drawing.Color.SteelBlue;
            this.btnCancel.Location = new System.Drawing.Point(73, 61);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 20);
            this.btnCancel.TabIndex = 30;
            this.btnCancel.TabStop = false;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblLoading
            // 
            this.lblLoading.BackColor = System.Drawing.Color.Transparent;
            this.lblLoading.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLoading.ForeColor = System.Drawing.Color.SteelBlue;
            this.lblLoading.Location = new System.Drawing.Point(63, 33);
            this.lblLoading.Name = "lblLoading";
            this.lblLoading.Size = new System.Drawing.Size(139, 13);
            this.lblLoading.TabIndex = 28;
            this.lblLoading.Text = "Loading URLs ";
            // 
            // PicImage
            // 
            this.PicImage.Image = global::VeldeRel.Properties.Resources.processing;
            this.PicImage.Location = new System.Drawing.Point(16, 20);
            this.PicImage.Name = "PicImage";
            this.PicImage.Size = new System.Drawing.Size(41, 39);
            this.PicImage.TabIndex = 31;
            this.PicImage.TabStop = false;
            // 
            // lblURLcount
            // 
            this.lblURLcount.BackColor = System.Drawing.Color.Transparent;
            this.lblURLcount.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblURLcount.ForeColor = System.Drawing.Color.DeepSkyBlue;
            this.lblURLcount.Location = new System.Drawing.Point(136, 50);
            this.lblURLcount.Name = "lblURLcount";
            this.lblURLcount.Size = new System.Drawing.Size(66, 13);
            this.lblURLcount.TabIndex = 29;
            // 
            // tabUrl
            // 
            this.tabUrl.Controls.Add(this.taburlfilter);
            this.tabUrl.ItemSize = new System.Drawing.Size(0, 16);
            this.tabUrl.Location = new System.Drawing.Point(5, 86);
            this.tabUrl.Name = "tabUrl";
            this.tabUrl.Padding = new System.Drawing.Point(20, 0);
            this.tabUrl.SelectedIndex = 0;
            this.tabUrl.Size = new System.Drawing.Size(312, 370);
            this.tabUrl.TabIndex = 0;
            // 
            // taburlfilter
            // 
            this.taburlfilter.BackColor = System.Drawing.Color.Transparent;
            this.taburlfilter.Controls.Add(this.btnRemove);
            this.taburlfilter.Controls.Add(this.btnAdd);
            this.taburlfilter.Controls.Add(this.txtURL);
            this.taburlfilter.Controls.Add(this.label2);
            this.taburlfilter.Controls.Add(this.lvwURL);
            this.taburlfilter.Controls.Add(this.lnkHelp);
            this.taburlfilter.Location = new System.Drawing.Point(4, 20);
            this.taburlfilter.Name = "taburlfilter";
            this.taburlfilter.Size = new System.Drawing.Size(304, 346);
            this.taburlfilter.TabIndex = 0;
            this.taburlfilter.Text = " URL List";
            // 
            // btnRemove
            // 
            this.btnRemove.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnRemove.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRemove.Location = new System.Drawing.Point(236, 318);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(60, 21);
            this.btnRemove.TabIndex = 2;
            this.btnRemove.Text = "&Remove";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAdd.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAdd.Location = new System.Drawing.Point(179, 318);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(52, 21);
            this.btnAdd.TabIndex = 1;
            this.btnAdd.Text = "&Add";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // txtURL
            // 
            this.txtURL.Location = new System.Drawing.Point(8, 318);
            this.txtURL.Name = "txtURL";
            this.txtURL.Size = new System.Drawing.Size(165, 21);
            this.txtURL.TabIndex = 0;
            this.txtURL.TextChanged += new System.EventHandler(this.txtURL_TextChanged);
            this.txtURL.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtURL_KeyDown);
            this.txtURL.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtURL_KeyPress);
            this.txtURL.Enter += new System.EventHandler(this.txtURL_Enter);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(6, 301);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(55, 13);
            this.label2.TabIndex = 11;
            this.label2.Text = "Enter URL";
            // 
            // lvwURL
            // 
            this.lvwURL.BackColor = System.Drawing.Color.White;
            this.lvwURL.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.CHurl});
            this.lvwURL.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lvwURL.FullRowSelect = true;
            this.lvwURL.GridLines = true;
            this.lvwURL.HideSelection = false;
            this.lvwURL.Location = new System.Drawing.Point(8, 13);
            this.lvwURL.Name = "lvwURL";
            this.lvwURL.Size = new System.Drawing.Size(288, 288);
            this.lvwURL.SmallImageList = this.ilsURL;
            this.lvwURL.TabIndex = 3;
            this.lvwURL.UseCompatibleStateImageBehavior = false;
            this.lvwURL.View = System.Windows.Forms.View.Details;
            this.lvwURL.SelectedIndexChanged += new System.EventHandler(this.lvwURL_SelectedIndexChanged);
            this.lvwURL.DoubleClick += new System.EventHandler(this.lvwURL_DoubleClick);
            this.lvwURL.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lvwURL_MouseUp);
            this.lvwURL.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvwURL_ColumnClick);
            this.lvwURL.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lvwURL_MouseMove);
            this.lvwURL.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.lvwURL_KeyPress);
            this.lvwURL.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lvwURL_KeyDown);
            this.lvwURL.Click += new System.EventHandler(this.lvwURL_Click);
            // 
            // CHurl
            // 
            this.CHurl.Text = "URL";
            this.CHurl.Width = 283;
            // 
            // lnkHelp
            // 
            this.lnkHelp.AutoSize = true;
            this.lnkHelp.LinkColor = System.Drawing.SystemColors.Highlight;
            this.lnkHelp.Location = new System.Drawing.Point(270, 301);
            this.lnkHelp.Name = "lnkHelp";
            this.lnkHelp.Size = new System.Drawing.Size(28, 13);
            this.lnkHelp.TabIndex = 6;
            this.lnkHelp.TabStop = true;
            this.lnkHelp.Text = "Help";
            this.lnkHelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkHelp_LinkClicked);
            // 
            // TabBW
            // 
            this.TabBW.Controls.Add(this.tabWhite);
            this.TabBW.Controls.Add(this.tabBlack);
            this.TabBW.ItemSize = new System.Drawing.Size(0, 16);
            this.TabBW.Location = new System.Drawing.Point(367, 86);
            this.TabBW.Multiline = true;
            this.TabBW.Name = "TabBW";
            this.TabBW.Padding = new System.Drawing.Point(20, 0);
            this.TabBW.SelectedIndex = 0;
            this.TabBW.Size = new System.Drawing.Size(312, 370);
            this.TabBW.TabIndex = 2;
            // 
            // tabWhite
            // 
            this.tabWhite.BackColor = System.Drawing.Color.Transparent;
            this.tabWhite.Controls.Add(this.btnExpWhite);
            this.tabWhite.Controls.Add(this.lvwWhite);
            this.tabWhite.Controls.Add(this.btnImpWhite);
            this.tabWhite.Location = new System.Drawing.Point(4, 20);
            this.tabWhite.Name = "tabWhite";
            this.tabWhite.Size = new System.Drawing.Size(304, 346);
            this.tabWhite.TabIndex = 0;
            this.tabWhite.Text = " Allowed List";
            this.tabWhite.Click += new System.EventHandler(this.tabWhite_Click);
            // 
            // btnExpWhite
            // 
            this.btnExpWhite.Location = new System.Drawing.Point(221, 316);
            this.btnExpWhite.Name = "btnExpWhite";
            this.btnExpWhite.Size = new System.Drawing.Size(75, 21);
            this.btnExpWhite.TabIndex = 1;
            this.btnExpWhite.Text = "&Export";
            this.btnExpWhite.UseVisualStyleBackColor = true;
            this.btnExpWhite.Click += new System.EventHandler(this.btnExpWhite_Click);
            // 
            // lvwWhite
            // 
            this.lvwWhite.BackColor = System.Drawing.Color.White;
            this.lvwWhite.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.lvwWhite.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lvwWhite.FullRowSelect = true;
            this.lvwWhite.GridLines = true;
            this.lvwWhite.HideSelection = false;
            this.lvwWhite.Location = new System.Drawing.Point(8, 8);
            this.lvwWhite.Name = "lvwWhite";
            this.lvwWhite.Size = new System.Drawing.Size(288, 288);
            this.lvwWhite.SmallImageList = this.ilsURL;
            this.lvwWhite.TabIndex = 11;
            this.lvwWhite.UseCompatibleStateImageBehavior = false;
            this.lvwWhite.View = System.Windows.Forms.View.Details;
            this.lvwWhite.DoubleClick += new System.EventHandler(this.lvwWhite_DoubleClick);
            this.lvwWhite.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lvwWhite_MouseUp);
            this.lvwWhite.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvwWhite_ColumnClick);
            this.lvwWhite.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lvwWhite_MouseMove);
            this.lvwWhite.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.lvwWhite_KeyPress);
            this.lvwWhite.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lvwWhite_KeyDown);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "URL";
            this.columnHeader1.Width = 283;
            // 
            // btnImpWhite
            // 
            this.btnImpWhite.Location = new System.Drawing.Point(8, 316);
            this.btnImpWhite.Name = "btnImpWhite";
            this.btnImpWhite.Size = new System.Drawing.Size(75, 21);
            this.btnImpWhite.TabIndex = 0;
            this.btnImpWhite.Text = "&Import";
            this.btnImpWhite.UseVisualStyleBackColor = true;
            this.btnImpWhite.Click += new System.EventHandler(this.btnImpWhite_Click);
            // 
            // tabBlack
            // 
            this.tabBlack.BackColor = System.Drawing.Color.Transparent;
            this.tabBlack.Controls.Add(this.btnExpBlack);
            this.tabBlack.Controls.Add(this.btnImpBlack);
            this.tabBlack.Controls.Add(this.lvwBlack);
            this.tabBlack.Location = new System.Drawing.Point(4, 20);
            this.tabBlack.Name = "tabBlack";
            this.tabBlack.Padding = new System.Windows.Forms.Padding(3);
            this.tabBlack.Size = new System.Drawing.Size(304, 346);
            this.tabBlack.TabIndex = 1;
            this.tabBlack.Text = " Blocked List";
            // 
            // btnExpBlack
            // 
            this.btnExpBlack.BackColor = System.Drawing.SystemColors.Control;
            this.btnExpBlack.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnExpBlack.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExpBlack.Location = new System.Drawing.Point(221, 316);
            this.btnExpBlack.Name = "btnExpBlack";
            this.btnExpBlack.Size = new System.Drawing.Size(75, 21);
            this.btnExpBlack.TabIndex = 16;
            this.btnExpBlack.Text = "&Export";
            this.btnExpBlack.UseVisualStyleBackColor = true;
            this.btnExpBlack.Click += new System.EventHandler(this.btnExpBlack_Click);
            // 
            // btnImpBlack
            // 
            this.btnImpBlack.BackColor = System.Drawing.SystemColors.Control;
            this.btnImpBlack.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnImpBlack.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnImpBlack.Location = new System.Drawing.Point(8, 316);
            this.btnImpBlack.Name = "btnImpBlack";
            this.btnImpBlack.Size = new System.Drawing.Size(75, 21);
            this.btnImpBlack.TabIndex = 15;
            this.btnImpBlack.Text = "&Import";
            this.btnImpBlack.UseVisualStyleBackColor = true;
            this.btnImpBlack.Click += new System.EventHandler(this.btnImpBlack_Click);
            // 
            // lvwBlack
            // 
            this.lvwBlack.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader2});
            this.lvwBlack.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lvwBlack.FullRowSelect = true;
            this.lvwBlack.GridLines = true;
            this.lvwBlack.HideSelection = false;
            this.lvwBlack.Location = new System.Drawing.Point(8, 8);
            this.lvwBlack.Name = "lvwBlack";
            this.lvwBlack.Size = new System.Drawing.Size(288, 288);
            this.lvwBlack.SmallImageList = this.ilsURL;
            this.lvwBlack.TabIndex = 14;
            this.lvwBlack.UseCompatibleStateImageBehavior = false;
            this.lvwBlack.View = System.Windows.Forms.View.Details;
            this.lvwBlack.DoubleClick += new System.EventHandler(this.lvwBlack_DoubleClick);
            this.lvwBlack.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lvwBlack_MouseUp);
            this.lvwBlack.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvwBlack_ColumnClick);
            this.lvwBlack.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lvwBlack_MouseMove);
            this.lvwBlack.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.lvwBlack_KeyPress);
            this.lvwBlack.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lvwBlack_KeyDown);
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "URL";
            this.columnHeader2.Width = 283;
            // 
            // frmURLfilter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(685, 488);
            this.Controls.Add(this.PnlLoading);
            this.Controls.Add(this.chkEnable);
            this.Controls.Add(this.tabUrl);
            this.Controls.Add(this.TabBW);
            this.Controls.Add(this.pnlURL);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmURLfilter";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "URL Filter";
            this.Load += new System.EventHandler(this.frmURLfilter_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmURLfilter_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmURLfilter_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmURLfilter_KeyDown);
            this.cMnuList.ResumeLayout(false);
            this.pnlURL.ResumeLayout(false);
            this.pnlURL.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PBURL)).EndInit();
            this.GBtitle.ResumeLayout(false);
            this.GBtitle.PerformLayout();
            this.PnlLoading.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PicImage)).EndInit();
            this.tabUrl.ResumeLayout(false);
            this.taburlfilter.ResumeLayout(false);
            this.taburlfilter.PerformLayout();
            this.TabBW.ResumeLayout(false);
            this.tabWhite.ResumeLayout(false);
            this.tabBlack.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #region Delegates

        private delegate void DisplayDelegate(string strMsg);

        public delegate void ShowMessages(string strMessage);

        /// <summary>
        /// Matches ListViewItemCollection.Add(text, imageIndex). Index 0 is allowed, 1 is blocked
        /// and 2 is a shared-list URL.
        /// </summary>
        public delegate System.Windows.Forms.ListViewItem addDelegate(string str, int intImageindex);

        private delegate void RemListItem(string strItem);

        private delegate void SetColumsWidthURlList();

        private delegate void SetColumsWidthWhiteList();

        private delegate void SetColumsWidthBlackList();

        private delegate void inVisLoading();

        private delegate void VisLoading();

        /// <summary>
        /// Returns the shared-list item with that exact text, or null.
        /// </summary>
        private delegate System.Windows.Forms.ListViewItem CheckListItem(string strItem);

        private delegate void EnableApplyToClients();

        /// <summary>
        /// Codes: "0" sorts the allowed and blocked lists, "1" the shared list, "2" the allowed
        /// list and "3" the blocked list.
        /// </summary>
        private delegate void lvwSortDel(string strType);

        private delegate void EnableRemoveButton(string strEnable);


        private delegate void EnableAddButton(string strEnable);

        private delegate void EnableImportButton(string strEnable);

        public delegate System.Windows.Forms.ListView.ListViewItemCollection lvwURLCollection();

        public delegate System.Collections.ArrayList lvwURLsCollection(); 
        #endregion 
    }
    #endregion 
}
