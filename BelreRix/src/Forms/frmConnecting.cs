using System.Windows.Forms;

namespace BelreRix
{
    /// <summary>The "connecting" notice shown on its own thread while the console connects.</summary>
    public class frmConnecting : Form
    {
        public frmConnecting()
        {
            DialogLayout.Frame(this, "BelreRix Console", 300, 60);
            DialogLayout.Label(this, "lblConnecting", "Connecting to the BelreRix server...", 20, 20, 260);
            ControlBox = false;
            StartPosition = FormStartPosition.CenterScreen;
        }
    }
}
