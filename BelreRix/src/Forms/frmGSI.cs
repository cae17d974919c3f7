using System.Windows.Forms;

namespace BelreRix
{
    /// <summary>A client computer's system information, one property a row.</summary>
    public class frmGSI : Form
    {
        internal ListView lvwGSI;

        public frmGSI()
        {
            DialogLayout.Frame(this, "System Information", 460, 360);
            lvwGSI = new ListView();
            lvwGSI.Name = "lvwGSI";
            lvwGSI.View = View.Details;
            lvwGSI.FullRowSelect = true;
            lvwGSI.SetBounds(8, 8, 444, 310);
            lvwGSI.Columns.Add("Property", 150);
            lvwGSI.Columns.Add("Value", 280);
            Controls.Add(lvwGSI);
            AcceptButton = DialogLayout.Button(this, "btnOK", "OK", DialogResult.OK, 372, 326);
        }
    }
}
