using System;
using System.Windows.Forms;

namespace BelreRix
{
    /// <summary>
    /// The registration screen: each module with its licence state (registered, evaluation days
    /// left, or not licensed) as the registration tables hold it. A licence is entered on the
    /// server, which then tells the consoles ("REG").
    /// </summary>
    public class frmRegistration : Form
    {
        private static readonly string[] m_arrModules = { "AccessPatrol", "BrowseControl", "BrowseReporter", "PowerManager" };

        internal ListView lvwSolutions;
        internal Button btnCancel;

        public frmRegistration()
        {
            DialogLayout.Frame(this, "Registration", 430, 220);
            lvwSolutions = new ListView();
            lvwSolutions.Name = "lvwSolutions";
            lvwSolutions.View = View.Details;
            lvwSolutions.SetBounds(8, 8, 414, 170);
            lvwSolutions.Columns.Add("Module", 130);
            lvwSolutions.Columns.Add("Licence", 170);
            lvwSolutions.Columns.Add("Expires", 100);
            Controls.Add(lvwSolutions);
            btnCancel = DialogLayout.Button(this, "btnCancel", "Close", DialogResult.Cancel, 342, 186);
            CancelButton = btnCancel;
            Load += delegate { FillSolutions(); };
        }

        public void FillSolutions()
        {
            clsRegistration objReg = new clsRegistration();
            lvwSolutions.Items.Clear();
            for (int i = 0; i < m_arrModules.Length; i++)
            {
                ListViewItem itm = lvwSolutions.Items.Add(m_arrModules[i]);
                int intRegistered = 0;
                try
                {
                    intRegistered = objReg.RegistrationCheck(i);
                }
                catch (Exception)
                {
                    intRegistered = 0;
                }
                if (intRegistered != 1)
                {
                    itm.SubItems.Add("Not licensed");
                    itm.SubItems.Add("");
                }
                else
                {
                    int intDays = objReg.getDaysLeft(i);
                    itm.SubItems.Add(intDays == Solutions.SOLUTION_REGISTERED ? "Registered" : (intDays > 0 ? "Evaluation, " + intDays + " day(s) left" : "Expired"));
                    itm.SubItems.Add(intDays == Solutions.SOLUTION_REGISTERED ? "" : string.Format("{0:MM/dd/yyyy}", Convert.ToDateTime(objReg.getStopDate(i))));
                }
            }
        }
    }
}
