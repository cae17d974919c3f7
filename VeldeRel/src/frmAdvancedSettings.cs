/*
 * Implements the advanced-settings dialog, which loads three groups of settings through stored
 * procedures and writes them back when Apply is clicked. On load, the category-lookup flag, the
 * proxy row and the bypass flag with its IP list fill the controls, and then Apply is disabled
 * again. Edits to the bypass list stay on screen until Apply: added addresses live only in the
 * list view, and removed ones collect in iplist. Apply saves the lookup flag, runs the queued
 * deletions, inserts new list entries, stores the bypass flag and finally saves the proxy
 * settings, which also closes the form on success.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;


namespace VeldeRel
{
    public partial class frmAdvancedSettings : Form
    {
        /// <summary>
        /// Form-wide state shared across handlers. dt is reused as scratch for the bypass IP table,
        /// and objDB/objDatatable are re-created on each use by the delete, update and insert
        /// helpers.
        /// </summary>
        FirebirdSql.Data.FirebirdClient.FbConnection con = new FirebirdSql.Data.FirebirdClient.FbConnection(EvnoLor.setConnection.connectionString);
        DataSet ds = new DataSet();
        DataTable dt = new DataTable();
        /// <summary>
        /// Proxy IP read from the store at load time; the Validating and Validated handlers compare
        /// the current text against it to decide whether Apply becomes enabled.
        /// </summary>
        string OldProxyIPValue = "";
        private bool blnClicked;
        public string ip_value = "";
        public int enable_bypass;
        EvnoLor.ExecuteQueries objDB;
        EvnoLor.ExecuteQueries objDb;
        int update_value;
        obviTor objDatatable;
        public int pos;
        /// <summary>
        /// Addresses removed from the list view and not yet deleted from the store. btnDel_Click
        /// appends to it and btnApply_Click deletes each entry.
        /// </summary>
        public string[] iplist;

        public frmAdvancedSettings()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Disables every input first so that nothing is editable until the stored flags say so;
        /// the three set* calls then re-enable controls through the checkbox handlers.
        /// </summary>
        private void frmBypassIp_Load(object sender, EventArgs e)
        {
            mskIPAddress.Enabled = false;    
            txtProxyPort.Enabled=false;
            mtxtProxyIPAddress.Enabled = false;
            btnAdd.Enabled = false;
            btnDel.Enabled = false;
            lvwIPAddress.Enabled = false;
            btnApply.Enabled = false;
            setCategorylookupsettings();
            setProxySeetings();
            setIPBypasssettings();
            // Assigning Checked and Text in the loaders fires CheckedChanged and TextChanged
            // handlers that enable Apply, so it is switched off again after all programmatic
            // changes.
            btnApply.Enabled = false;
        }

        private void setCategorylookupsettings()
        {
            // Local instances shadow the form fields of the same names, so this read does not
            // touch the shared objects.
            EvnoLor.ExecuteQueries objDB = new EvnoLor.ExecuteQueries();
            obviTor objDatatable;
            try
            {
                objDatatable = new obviTor();
               
                // A null scalar makes ToString throw, which the catch logs; the checkbox then
                // keeps its designer default of unchecked.
                string value = objDB.ExecuteStoredProcedureScalar("ENHANCED_CATEGORY_LOOKUP_GET_BC", objDatatable).ToString();
                // Only the exact string "1" counts as enabled; "0", "true" or any other value
                // leaves the box unchecked.
                chkCategoryLookup.Checked = (value == "1") ? true : false;
                
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
            }
        }

        /// <summary>
        /// Applies the loaded checkbox state to the proxy inputs directly, because the
        /// CheckedChanged handler does not fire when the loaded value equals the current one.
        /// </summary>
        private void setProxySeetings()
        {
            
            try
            {
                FillProxySettings();
                if (chkProxy.Checked == true)
                {
                    mtxtProxyIPAddress.Enabled = true;
                    txtProxyPort.Enabled = true;
                    lblIpAddress.Enabled = true;
                    lblPort.Enabled = true;
                }
                else if (chkProxy.Checked == false)
                {
                    mtxtProxyIPAddress.Enabled = false;
                    txtProxyPort.Enabled = false;
                    lblIpAddress.Enabled = false;
                    lblPort.Enabled = false;
                }
                 btnApply.Enabled = false;
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
            }
        }

        private void FillProxySettings()
        {
            // Reads the proxy row into the IP box, port box and checkbox. With several rows, each
            // iteration overwrites the controls, so the last row wins.
            schSettings objSettings=null; 
            DataTable objProxySettings=new DataTable();
            int enable_proxy = 0;
            try
            {
  
                objSettings=new schSettings();
                objProxySettings = objSettings.getProxySettings();

                if (objProxySettings != null)
                {
                    for (int proxy_count = 0; proxy_count < objProxySettings.Rows.Count; proxy_count++)
                    {
                        // A non-numeric ENABLE_PROXY makes Convert throw; the catch logs it and
                        // the controls keep whatever earlier rows set.
                        enable_proxy = Convert.ToInt32(objProxySettings.Rows[proxy_count]["ENABLE_PROXY"].ToString());
                        OldProxyIPValue = mtxtProxyIPAddress.Text = objProxySettings.Rows[proxy_count]["PROXY_IP"].ToString();
                        // A stored port of "0" means no port; SaveProxySettings writes "0" when
                        // the box is empty, so the box is left blank instead of showing 0.
                        if (objProxySettings.Rows[proxy_count]["PROXY_PORT"].ToString() != "0")
                        {
                            txtProxyPort.Text = objProxySettings.Rows[proxy_count]["PROXY_PORT"].ToString(); 
                        }
                    
                    }

                }

                // Only 0 and 1 change the checkbox; any other stored value leaves it as it was.
                if (enable_proxy == 0)
                {
                    chkProxy.Checked = false;
                }
                else if (enable_proxy == 1)
                {
                    chkProxy.Checked = true;
                    
                }
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
            }
            finally
            {
                objSettings = null;
            }
        }

        /// <summary>
        /// Loads the bypass flag and the stored addresses; both branches fill the list identically,
        /// and only the checkbox differs.
        /// </summary>
        private void setIPBypasssettings()
        {
            int bypass_value = getBypassEnableValue();
            ip_value = "";
                if (bypass_value == 1)
                {
                    // Setting Checked fires chkBypass_CheckedChanged, which enables the IP box,
                    // Add button and list.
                    chkBypass.Checked = true;
                    dt = getIpAddress();
                    if (dt.Rows.Count > 0)
                    {
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            ListViewItem item = new ListViewItem(dt.Rows[i]["IP_ADDRESS"].ToString());
                            lvwIPAddress.Items.Add(item);
                        }
                    }
                }
                else
                {

                    // The list is filled even when bypass is off, so the stored addresses remain
                    // visible, though disabled, and are kept if bypass is re-enabled.
                    dt = getIpAddress();
                    if (dt.Rows.Count > 0)
                    {
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            ListViewItem item = new ListViewItem(dt.Rows[i]["IP_ADDRESS"].ToString());
                            lvwIPAddress.Items.Add(item);
                        }
                    }
                }
                // Only the table is cleared; the list view keeps its items as the working copy
                // until Apply.
                dt.Clear();
                 
                if (chkBypass.Checked == true)
                {
                    mskIPAddress.Focus(); 
                }
                
            
        }

        //Get Ip Address
        private DataTable getIpAddress()
        {
            // Starts as an empty table so that on a failed query callers still get a non-null
            // result with Rows.Count of 0.
            DataTable objIpList = new DataTable();
            try
            {
                 EvnoLor.ExecuteQueries objDB = new EvnoLor.ExecuteQueries();
                 obviTor objDatatable =new obviTor();
                 objIpList = objDB.SearchStoredProcedureDataTable("BYPASS_IP_GET_IPADDRESS", objDatatable);
                

            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
            }
            return objIpList;
        }

        //Get Enable Value
        private int getBypassEnableValue()
        {
            // Defaults to 0, so a failed or null read is treated as bypass disabled.
            int bypass_value=0;
            EvnoLor.ExecuteQueries objDB = new EvnoLor.ExecuteQueries();
            try
            {
                bypass_value =Convert.ToInt32( objDB.ExecuteStoredProcedureScalar("BYPASS_IP_GET_ENABLE_VALUE", new obviTor())) ;

            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
            }
            return bypass_value;
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            
        }

        private void lvwIPAddress_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnDel.Enabled = true;
            btnApply.Enabled = true;
        }

        /// <summary>
        /// Validates and de-duplicates the typed address, then adds it to the list view only; it is
        /// written to the store by Update_IP_Iformation during Apply. Enter also lands here because
        /// the form's AcceptButton is the Add button.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            
            try
            {
                bool exists = false;
                string[] array;
                array = mskIPAddress.Text.Split('.');
                if (!isValidIP(mskIPAddress.Text))
                {
                    MessageBox.Show("Invalid IP Address", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    mskIPAddress.Focus();
                    return;
                }

                foreach (ListViewItem item in lvwIPAddress.Items)
                {

                    if (item.Text == mskIPAddress.Text)
                    {
                        exists = true;
                        break;
                    }
                }

                if (exists)
                {
                    MessageBox.Show("IP Address already exist", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                ListViewItem item1 = new ListViewItem(mskIPAddress.Text);
                lvwIPAddress.Items.Add(item1);
                // Clears the box and refocuses it so that several addresses can be entered in a
                // row.
                mskIPAddress.Text="";
                btnApply.Enabled = true;
                mskIPAddress.Focus();
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);

            }
            
        }

        private bool isValidIP(string IPAddress)
        {
            bool isValid = false;
            int firstOctet = 0;
            int secondOctet = 0;
            int thirdOctet = 0;
            int fourthcOctet = 0;
            string[] ipaddressNumber = null;
            try
            {
                ipaddressNumber = IPAddress.Trim().Split('.');
                // A blank part such as "10..0.1" is rejected before conversion, without logging.
                if (ipaddressNumber[0].ToString().Trim() == "" || ipaddressNumber[1].ToString().Trim() == "" || ipaddressNumber[2].ToString().Trim() == "" || ipaddressNumber[3].ToString().Trim() == "")
                    return isValid = false;
                
                firstOctet = Convert.ToInt32(ipaddressNumber[0].ToString());
                secondOctet = Convert.ToInt32(ipaddressNumber[1].ToString());
                thirdOctet = Convert.ToInt32(ipaddressNumber[2].ToString());
                fourthcOctet = Convert.ToInt32(ipaddressNumber[3].ToString());
                if (firstOctet < 1 || firstOctet > 253 || secondOctet < 0 || secondOctet > 255 || thirdOctet < 0 || thirdOctet > 255 || fourthcOctet < 0 || fourthcOctet > 255)
                    isValid = false;
                else
                    isValid = true;
            }
           

            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
            }
            finally
            {
                ipaddressNumber = null;
            }

            return isValid;
        }

       
        
        /// <summary>
        /// Moves each selected address from the list view into iplist so that Apply can delete it
        /// from the store. Because iplist is kept across clicks, repeated deletes accumulate until
        /// Apply.
        /// </summary>
        private void btnDel_Click(object sender, EventArgs e)
        {
            List<string> list = new List<string>();
            try
            {
                if (iplist != null)
                    list.AddRange(iplist);
                foreach (ListViewItem item in lvwIPAddress.SelectedItems)
                {
                    list.Add(item.Text.ToString());
                    item.Remove();
                }
                iplist = list.ToArray(); 
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
            }
            finally
            {
                // Runs even after an exception. Once the list is empty, bypass is unchecked, and
                // its handler disables the IP box, Add button and list and enables Apply.
                if (lvwIPAddress.Items.Count == 0)
                {
                   btnDel.Enabled = false;
                    chkBypass.Checked = false;
                }
                
            }

        }

        //Delete from database
        private void Delete_ip_address(string ip_value)
        {
            // Fresh instances on every call keep the single @IP_ADDRESS parameter from adding to
            // parameters left by earlier calls.
            objDB = new EvnoLor.ExecuteQueries();
            objDatatable = new obviTor();
            try
            {
                 objDatatable.InsertParam("@IP_ADDRESS",ip_value);
                 objDB.ExecuteStoredProcedure("BYPASS_IP_DELETE_IPADDRESS", objDatatable);

            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
            }
        }
        
       
       
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                Close();

            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
            }
        }

        /// <summary>
        /// Order matters. Queued deletions run first, so the later Update_IP_Iformation re-reads a
        /// store that no longer holds them. The empty-list check comes after the deletions and the
        /// lookup save, so those two are already stored when it returns early. SaveProxySettings
        /// runs last and is the only path that closes the form.
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e)
        {
            SaveCategorylookupSettings();
            if (iplist != null)
            {
                foreach (string ip in iplist)
                {
                    Delete_ip_address(ip.ToString());
                }
            }

            // Bypass with an empty list stops here, before the bypass flag and proxy settings are
            // saved.
            if (chkBypass.Checked == true && lvwIPAddress.Items.Count == 0)
            {
                MessageBox.Show("Please Add IP Addresses to Bypass", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                mskIPAddress.Focus();
                return;
            }

            SaveIPBypassSettings();
            SaveProxySettings();

        }

        private void SaveCategorylookupSettings()
        {
            obviTor objDatatable = new obviTor();
            EvnoLor.ExecuteQueries objDB = new EvnoLor.ExecuteQueries();
            string lookupValue = "";

            // The checkbox is stored as the string "1" or "0", matching the "1" test in
            // setCategorylookupsettings.
            try
            {   lookupValue = chkCategoryLookup.Checked ? "1" : "0";
                objDatatable.InsertParam("@CATEGORY_LOOKUP", lookupValue);
                objDB.ExecuteStoredProcedure("ENHANCED_CATEGORY_LOOKUP_PUT_BC", objDatatable);          
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
           
            }

        }

        /// <summary>
        /// When proxy is enabled, a valid IP and a non-empty port are required, and failing either
        /// returns without saving or closing. When proxy is disabled, the values are still saved:
        /// an invalid IP becomes "" and an empty port becomes "0". For example, an unchecked box
        /// with IP "abc" and no port saves (0, "", "0").
        /// </summary>
        private void SaveProxySettings()
        {
            schSettings objUpdateSettings=null;
            int enable_proxy = 0;
            string proxyIPValue = "";
            string proxyPortValue = "";
            try
            {
                objUpdateSettings = new schSettings();
                if (chkProxy.Checked == true)
                {
                    if (!isValidIP(mtxtProxyIPAddress.Text))
                    {
                        MessageBox.Show("Invalid IP Address", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        mtxtProxyIPAddress.Focus();
                        return;
                    }
                    if (txtProxyPort.Text == "")
                    {
                        MessageBox.Show("Please enter the Port of the Proxy Server", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txtProxyPort.Focus();
                        // Apply is disabled here, so the user must edit a field, which fires a
                        // handler that re-enables it, before retrying.
                        btnApply.Enabled = false;
                        return;
                    }
                    proxyIPValue = mtxtProxyIPAddress.Text.Trim();
                    proxyPortValue = txtProxyPort.Text.ToString();
                }
                else if (chkProxy.Checked == false)
                {
                    if (!isValidIP(mtxtProxyIPAddress.Text))
                    {
                        proxyIPValue = "";
                    }
                    else
                    {
                        proxyIPValue = mtxtProxyIPAddress.Text.Trim();
                    }
                    if (txtProxyPort.Text == "")
                    {
                        proxyPortValue = "0";
                    }
                    else
                    {
                        proxyPortValue = txtProxyPort.Text.ToString();
                    }
                }

                if (chkProxy.Checked == true)
                {
                    enable_proxy = 1;
                }
                else
                {
                    enable_proxy = 0;
                }
                //Update the settings.
                objUpdateSettings.UpdateProxySettings(enable_proxy, proxyIPValue, proxyPortValue);
                //Send proxy address to console now
                BCAddin.SendMessageToConsole(BCDataProcess.getProxySettingsData(BCAddin.intConsoleGroupType));
                Close();
                
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
            }
            finally
            {
                objUpdateSettings = null;
            }
        }

        private void SaveIPBypassSettings()
        {
            try
            {
                // When bypass is enabled, new list entries are written first and the enable flag
                // second. When it is disabled, only the flag is written to 0 and the stored
                // addresses stay in place.
                if (chkBypass.Checked == true)
                {
                    enable_bypass = 1;
                    update_value = 1;
                    Update_IP_Iformation(update_value);
                    InsertBypassSettings(enable_bypass);
                    
                }
                else
                {
                    enable_bypass = 0;
                    InsertBypassSettings(enable_bypass);
                
                }
                
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
            }
        }
       

      
        private void Update_IP_Iformation(int update_value)
        {
            try
            {
                objDB = new EvnoLor.ExecuteQueries();
                objDatatable = new obviTor();
                dt = getIpAddress();

                if (dt.Rows.Count == 0)
                {
                    foreach (ListViewItem item in lvwIPAddress.Items)
                    {

                        objDatatable.InsertParam("@IP_ADDRESS", item.Text.ToString());
                        objDB.ExecuteStoredProcedure("BYPASS_IP_SET_IPADDRESS", objDatatable);
                        // Clearing after each item stops the @IP_ADDRESS parameter from
                        // accumulating across inserts.
                        objDatatable.Clear();
                    }
                }
                else
                {
                    foreach (ListViewItem item in lvwIPAddress.Items)
                    {
                        bool exists = false;
                        // Linear scan of the stored rows for each list item, matching on exact
                        // text.
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            if (dt.Rows[i]["IP_ADDRESS"].ToString() == item.Text)
                            {
                                exists = true;
                                break;
                            }
                        }

                        if (!exists)
                        {
                            objDatatable.InsertParam("@IP_ADDRESS", item.Text.ToString());
                            objDB.ExecuteStoredProcedure("BYPASS_IP_SET_IPADDRESS", objDatatable);
                        }
                        objDatatable.Clear();
                    }
                }

                    
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
            }
        }

        private void InsertBypassSettings(int enable_bypass)
        {
            obviTor objDatatable=null;
            try
            {
                objDB = new EvnoLor.ExecuteQueries();
                objDatatable = new obviTor();
                // The flag is passed as the string "1" or "0".
                objDatatable.InsertParam("@BYPASS_ENABLE", Convert.ToString(enable_bypass));
                objDB.ExecuteStoredProcedure("BYPASS_IP_SET_ENABLE_VALUE", objDatatable);
                
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
            }
        }

        private void label2_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Enables or disables the proxy IP, port and their labels together, and always enables
        /// Apply. Focus moves to the IP box only when proxy is switched on.
        /// </summary>
        private void chkProxy_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (chkProxy.Checked == true)
                {
                    mtxtProxyIPAddress.Enabled = true;
                    txtProxyPort.Enabled = true;
                    lblIpAddress.Enabled = true;
                    lblPort.Enabled = true;
                    mtxtProxyIPAddress.Focus();
                }
                else
                {
                    mtxtProxyIPAddress.Enabled = false;
                    txtProxyPort.Enabled = false;
                    lblIpAddress.Enabled = false;
                    lblPort.Enabled = false;
                }
                
               btnApply.Enabled = true;
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
                throw ex;
            }
        }

        /// <summary>
        /// Delete is disabled on every toggle because a new selection is needed to enable it. The
        /// IP box, Add and list are enabled only while bypass is checked.
        /// </summary>
        private void chkBypass_CheckedChanged(object sender, EventArgs e)
        {
            btnDel.Enabled = false;
            mskIPAddress.Enabled = true;  
            if (chkBypass.Checked == true)
            {
                mskIPAddress.Focus();
                mskIPAddress.Focus();
                btnAdd.Enabled = true;
                lvwIPAddress.Enabled = true;
            }
            else
            {
                mskIPAddress.Enabled = false;
                btnAdd.Enabled = false;
                lvwIPAddress.Enabled = false;
            }
           
            btnApply.Enabled = true;
        }


        /// <summary>
        /// Rejects every key that is neither a digit nor a control character such as Backspace;
        /// with MaxLength 5, typed ports range from 0 to 99999.
        /// </summary>
        private void txtProxyPort_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
                    e.Handled = true;
            }
            catch (Exception er)
            {
                BCAddin.SendLogToConsole(@"DEBUG: Port Keypress :" + er.Message + ", " + er.Source + ", " + er.StackTrace,0,true);
            }
            
        }

        private void txtProxyPort_TextChanged(object sender, EventArgs e)
        {
            btnApply.Enabled = true;
        }

        /// <summary>
        /// Enables Apply only when a proxy IP was loaded and the text now differs from it; with no
        /// stored IP, this check never enables Apply.
        /// </summary>
        private void mtxtProxyIPAddress_Validated(object sender, EventArgs e)
        {
            if (OldProxyIPValue.ToString() != string.Empty && OldProxyIPValue != mtxtProxyIPAddress.Text)
            {
                try
                {
                    btnApply.Enabled = true;
                }
                catch (Exception ex)
                {
                    BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
                }
            }
        }
      

        private void mtxtProxyIPAddress_KeyPress(object sender, KeyPressEventArgs e)
        {
            
        }

        private void mtxtProxyIPAddress_Load(object sender, EventArgs e)
        {
            btnApply.Enabled = true;
        }

        private void mskIPAddress_Load(object sender, EventArgs e)
        {
            btnApply.Enabled = true;
        }

        private void mtxtProxyIPAddress_Validating(object sender, CancelEventArgs e)
        {
            if (OldProxyIPValue.ToString() != string.Empty && OldProxyIPValue != mtxtProxyIPAddress.Text)
            {
                try
                {
                    btnApply.Enabled = true;
                }
                catch (Exception ex)
                {
                    BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
                }
            }
        }

        /// <summary>
        /// Lets other code enable Apply from outside the form.
        /// </summary>
        public void EnableApply()
        {
            btnApply.Enabled = true;
        }
    
        private void mtxtProxyIPAddress_IPTextValueChangd(object sender, EventArgs e)
        {
            btnApply.Enabled = true;
        }

        private void mskIPAddress_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode.Equals("\r"))
            {
                this.btnAdd.PerformClick();
            }
        }

        /// <summary>
        /// KeyPreview is set on the form, so Escape reaches this handler even when a child control
        /// has focus, and it closes the dialog without saving.
        /// </summary>
        private void frmAdvancedSettings_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }

        private void chkCategoryLookup_CheckedChanged(object sender, EventArgs e)
        {
            btnApply.Enabled = true;
        }

    }
}
