using System.Data;

namespace VeldeRel
{
    /// <summary>
    /// What a client shows when the category filter blocks a site, for the category filter's group: the message (CF_MESSAGE_TYPE 0) or a redirect to a URL (1). A save marks the category filter's Apply through frmCategoryFilter.intUpdateMsg.
    /// </summary>
    public class frmCFWarningMessage : frmDisplayWarningMessage
    {
        public frmCFWarningMessage()
        {
            rbNone.Visible = false;
            rbMessage.Left = rbNone.Left;
            rbMessage.Text = "Message";
            this.Name = "frmCFWarningMessage";
            this.Text = "Category Filter Warning Message";
        }

        protected override void loadMessage()
        {
            rbMessage.Checked = true;
            DataTable dt = m_objSch.getCategoryFilterMessages(getGroupId());
            if (dt != null)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    txtMessage.Text = dt.Rows[i]["CATEGORY_FILTER_MESSAGE"].ToString();
                    txtURL.Text = dt.Rows[i]["CF_REDIRECT_URL"].ToString();
                    if (dt.Rows[i]["CF_MESSAGE_TYPE"].ToString() == "1")
                        rbRedirect.Checked = true;
                }
            }
        }

        protected override void saveMessage()
        {
            m_objSch.UpdateCategoryFilterGroupMessages(getGroupId(), txtMessage.Text.Trim(), (short)(rbRedirect.Checked ? 1 : 0), txtURL.Text.Trim());
            frmCategoryFilter.intUpdateMsg = 1;
        }

        /// <summary>
        /// The group of the open category filter, else the console's selected group.
        /// </summary>
        private int getGroupId()
        {
            return Config.g_frmCategoryFilter != null ? Config.g_frmCategoryFilter.m_intCatGroup : BCAddin.intConsoleGroupId;
        }
    }
}
