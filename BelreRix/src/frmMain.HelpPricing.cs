/*
 * Opens a pricing web page from the Help menu and writes any launch failure to the error log
 * instead of letting it escape the click handler.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Xml.Serialization;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.Win32;
using System.ServiceProcess;
using System.Data.SqlClient;

namespace BelreRix
{
    public partial class frmMain: System.Windows.Forms.Form
    {
        private void mnuHelpPricing_Click(object sender, System.EventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start("www.vendor.example/price/");
            }
            catch (Exception ex)
            {
                // The entry joins the exception's HRESULT, message and stack trace, so the cause
                // of a failed launch can be traced later.
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }
    }
    
}
