namespace VeldeRel
{
    /// <summary>
    /// Shown by the Category Filtering menu when a subscription exists but is no longer active.
    /// </summary>
    public class frmCategoryExpiredMsg : frmCFContactInfo
    {
        public frmCategoryExpiredMsg()
            : base("frmCategoryExpiredMsg", "Category Filtering subscription expired",
                "Your Category Filtering subscription has expired. Please contact your vendor to renew the subscription.")
        {
        }
    }
}
