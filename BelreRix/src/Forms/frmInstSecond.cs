using System;
using System.Data;
using System.Windows.Forms;

namespace BelreRix
{
    /// <summary>
    /// Install Client Remotely, step 2: the computers to install the client on, checked in a list
    /// of the computers the database knows, to which others are added by name or address. The
    /// checked ones are handed on in Config.g_chkdItems (all of them in Config.g_Items). Back
    /// answers Retry.
    /// </summary>
    public class frmInstSecond : Form
    {
        internal Label lblMessage;
        internal ListView lvwComputers;
        internal TextBox txtComputer;

        public frmInstSecond()
        {
            DialogLayout.Frame(this, "Install Client Remotely", 420, 300);
            lblMessage = DialogLayout.Label(this, "lblMessage", "Check the computers to install the client on:", 12, 12, 396);
            lvwComputers = new ListView();
            lvwComputers.Name = "lvwComputers";
            lvwComputers.View = View.List;
            lvwComputers.CheckBoxes = true;
            lvwComputers.SetBounds(12, 36, 396, 180);
            Controls.Add(lvwComputers);
            txtComputer = DialogLayout.TextBox(this, "txtComputer", 12, 228, 300);
            Button btnAdd = DialogLayout.Button(this, "btnAdd", "Add", DialogResult.None, 328, 226);
            btnAdd.Click += delegate { AddComputer(txtComputer.Text.Trim(), true); txtComputer.Text = ""; };
            DialogLayout.Button(this, "btnBack", "< Back", DialogResult.Retry, 152, 265);
            Button btnNext = DialogLayout.Button(this, "btnNext", "Next >", DialogResult.None, 240, 265);
            btnNext.Click += delegate { Next(); };
            CancelButton = DialogLayout.Button(this, "btnCancel", "Cancel", DialogResult.Cancel, 328, 265);
            Load += delegate { LoadComputers(); };
        }

        private void LoadComputers()
        {
            if (lvwComputers.Items.Count == 0)
            {
                foreach (DataRow drComputer in new cwLicenceComputers().getManagedComputers().Rows)
                {
                    AddComputer(Convert.ToString(drComputer["COMPUTER_NAME"]).Trim(), false);
                }
            }
        }

        public void AddComputer(string strComputer, bool blnChecked)
        {
            if (strComputer != "")
            {
                lvwComputers.Items.Add(strComputer).Checked = blnChecked;
            }
        }

        private void Next()
        {
            if (lvwComputers.CheckedItems.Count == 0)
            {
                MessageBox.Show("Please select the computers to install the client on.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            Config.g_chkdItems = lvwComputers.CheckedItems;
            Config.g_Items = lvwComputers.Items;
            DialogResult = DialogResult.OK;
        }
    }
}
