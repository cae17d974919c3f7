using System.Windows.Forms;

namespace CSharpCustomTabControl
{
    /// <summary>
    /// The tab control of the console's and the plug-ins' dialogs.
    /// </summary>
    public class CustomTabControl : TabControl
    {
    }
}
