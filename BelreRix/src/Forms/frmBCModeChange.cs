using System;
using System.Windows.Forms;
using Microsoft.Win32;

namespace BelreRix
{
    /// <summary>
    /// BrowseControl's application mode: its settings apply to computers or to users. Chosen on
    /// the first start with BrowseControl installed (BCInitialize 0) and when a client runs in
    /// the other mode; OK keeps the choice in the console's key (BCMode, BCInitialize) and in
    /// the database.
    /// </summary>
    public class frmBCModeChange : Form
    {
        internal RadioButton rbComputer;
        internal RadioButton rbUser;

        public frmBCModeChange()
        {
            DialogLayout.Frame(this, "BrowseControl Mode", 360, 130);
            DialogLayout.Label(this, "lblMode", "Apply the BrowseControl settings to:", 12, 12, 336);
            rbComputer = Radio("rbComputer", "Computers", 40);
            rbUser = Radio("rbUser", "Users", 64);
            rbComputer.Checked = true;
            Button btnOK = DialogLayout.Button(this, "btnOK", "OK", DialogResult.OK, 180, 95);
            CancelButton = DialogLayout.Button(this, "btnCancel", "Cancel", DialogResult.Cancel, 268, 95);
            AcceptButton = btnOK;
            btnOK.Click += delegate { SaveMode(rbUser.Checked ? 1 : 0); };
            Load += delegate
            {
                int intMode = 0;
                if (new clsRegistration().getBCModeFromRegistry(ref intMode))
                {
                    rbUser.Checked = intMode == 1;
                    rbComputer.Checked = intMode != 1;
                }
            };
        }

        private RadioButton Radio(string strName, string strText, int intY)
        {
            RadioButton rb = new RadioButton();
            rb.Name = strName;
            rb.Text = strText;
            rb.SetBounds(24, intY, 300, 22);
            Controls.Add(rb);
            return rb;
        }

        /// <summary>Keeps the mode (0 computers, 1 users).</summary>
        public void SaveMode(int intMode)
        {
            registry.setRegistryEntry("BCMode", intMode.ToString());
            registry.setRegistryEntry("BCInitialize", "1");
            new clsRegistration().UpdateBCAppMode((short)intMode);
        }
    }
}
