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

        /// <summary>The owner's Name, the title and the tips.</summary>
        private static readonly string[][] m_arrTips =
        {
            new string[] { "frmUsers", "Tips for managing Operators",
                "1. Enter the Operator Name, Password and Role, then click 'Add Operator'.\n" +
                "2. An Administrator manages everything; a User works only on the groups and operations given in 'Operator Permissions'.\n" +
                "3. 'Enable Password Security' asks every operator to log on; it needs at least one Administrator.\n" +
                "4. Stricter password policies ask for 8 characters of three kinds (upper-case, lower-case, numerals, special characters)." },
            new string[] { "frmOperations", "Tips for Operator Permissions",
                "1. Tick the groups of computers (PC Mode) or users (User Mode) the operator may manage; a ticked group ticks its subgroups.\n" +
                "2. Tick the operations the operator may carry out on those groups.\n" +
                "3. Click 'Apply' or 'OK' to store them; an operator with no group ticked has no operation left." },
            new string[] { "frmDomainOperators", "Tips for importing Operators",
                "1. Enter the Domain Name and a domain user's name and password, then click 'Import Users', or import the users from a text file.\n" +
                "2. Tick the users to import, choose their Role and click 'Add to Operators'.\n" +
                "3. Users that are already operators, or not valid, are left out." }
        };

        private void frmHelp_Load(object sender, EventArgs e)
        {
            foreach (string[] arrTip in m_arrTips)
            {
                if (Owner != null && Owner.Name == arrTip[0])
                {
                    lblHelpTitle.Text = arrTip[1];
                    lblHelp.Text = arrTip[2];
                }
            }
        }
    }
}
