namespace VeldeRel
{
    /// <summary>
    /// Shown when the operator opens the BrowseControl panel and the solution's licence days have run out.
    /// </summary>
    public class frmExpireMessage : frmCFContactInfo
    {
        public frmExpireMessage()
            : base("frmExpireMessage", "BrowseControl licence expired",
                "The licence of the BrowseControl Solution has expired. Internet control settings can no longer be changed. Please contact your vendor to renew the licence.")
        {
        }
    }
}
