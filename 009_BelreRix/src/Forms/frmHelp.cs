using System;
using System.Drawing;
using System.Windows.Forms;

namespace BelreRix
{
    /// <summary>
    /// The Help popup of the operator windows (socketConsole.showHelp places it below the window's
    /// Help link): the tips for its owner, picked by the owner's Name. A click or Escape closes it.
    /// </summary>
    public class frmHelp : Form
    {
        internal Label lblHelpTitle;
        internal Label lblHelp;

        public frmHelp()
        {
            FormBorderStyle = FormBorderStyle.FixedSingle;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            KeyPreview = true;
            BackColor = SystemColors.Info;
            ClientSize = new Size(380, 150);
            lblHelpTitle = new Label();
            lblHelpTitle.Name = "lblHelpTitle";
            lblHelpTitle.Font = new Font(Font, FontStyle.Bold);
            lblHelpTitle.SetBounds(8, 8, 364, 18);
            lblHelp = new Label();
            lblHelp.Name = "lblHelp";
            lblHelp.SetBounds(8, 30, 364, 112);
            Controls.Add(lblHelpTitle);
            Controls.Add(lblHelp);
            foreach (Control ctl in new Control[] { this, lblHelpTitle, lblHelp })
            {
                ctl.Click += delegate { Close(); };
            }
            KeyDown += delegate(object sender, KeyEventArgs e) { if (e.KeyCode == Keys.Escape) Close(); };
            Load += new EventHandler(frmHelp_Load);
        }

        private void frmHelp_Load(object sender, EventArgs e)
        {
            switch (Owner == null ? "" : Owner.Name)
            {
                case "frmUsers":
                    lblHelpTitle.Text = "Tips for managing Operators";
                    lblHelp.Text = "1. Enter the Operator Name, Password and Role, then click 'Add Operator'." + Environment.NewLine +
                                   "2. An Administrator manages everything; a User works only on the groups and operations given in 'Operator Permissions'." + Environment.NewLine +
                                   "3. 'Enable Password Security' asks every operator to log on; it needs at least one Administrator." + Environment.NewLine +
                                   "4. Stricter password policies ask for 8 characters of three kinds (upper-case, lower-case, numerals, special characters).";
                    break;
                case "frmOperations":
                    lblHelpTitle.Text = "Tips for Operator Permissions";
                    lblHelp.Text = "1. Tick the groups of computers (PC Mode) or users (User Mode) the operator may manage; a ticked group ticks its subgroups." + Environment.NewLine +
                                   "2. Tick the operations the operator may carry out on those groups." + Environment.NewLine +
                                   "3. Click 'Apply' or 'OK' to store them; an operator with no group ticked has no operation left.";
                    break;
                case "frmDomainOperators":
                    lblHelpTitle.Text = "Tips for importing Operators";
                    lblHelp.Text = "1. Enter the Domain Name and a domain user's name and password, then click 'Import Users', or import the users from a text file." + Environment.NewLine +
                                   "2. Tick the users to import, choose their Role and click 'Add to Operators'." + Environment.NewLine +
                                   "3. Users that are already operators, or not valid, are left out.";
                    break;
            }
        }
    }
}
