using System.Windows.Forms;

namespace CustomMessageBox
{
    /// <summary>
    /// The tool's own message window; Config keeps one instance.
    /// </summary>
    public class frmCustom_MessageBox : Form
    {
    }
}
