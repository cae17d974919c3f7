namespace BelreRix
{
    /// <summary>
    /// Contact Information (a module's item clicked before the module is installed): the About
    /// window's "Contact Us" page, the offices for registration, ordering and support with their
    /// mail links.
    /// </summary>
    public class frmContactInformation : frmAbout
    {
        public frmContactInformation()
        {
            Text = "Contact Information";
            TabAbout.SelectedTab = tabReg;
        }
    }
}
