using System.Windows.Forms;

namespace BelreRix
{
    /// <summary>
    /// The properties of the selected group (name and number of members) or computer or user
    /// (name, alias, group, addresses, state), as frmMain fills them in.
    /// </summary>
    public class frmProperties : Form
    {
        public string GroupName = "";
        public string childSystemno = "";
        public string TagName = "";
        public string SystemAlias = "";
        public string SystemName = "";
        public string SystemTag = "";
        public string GroupNameVal = "";
        public string IPaddress = "";
        public string ConnectionStat = "";

        private bool m_blnGroup;
        internal ListView lvwProperties;

        public frmProperties()
        {
            DialogLayout.Frame(this, "Properties", 380, 260);
            lvwProperties = new ListView();
            lvwProperties.Name = "lvwProperties";
            lvwProperties.View = View.Details;
            lvwProperties.HeaderStyle = ColumnHeaderStyle.None;
            lvwProperties.SetBounds(8, 8, 364, 210);
            lvwProperties.Columns.Add("", 120);
            lvwProperties.Columns.Add("", 230);
            Controls.Add(lvwProperties);
            AcceptButton = DialogLayout.Button(this, "btnOK", "OK", DialogResult.OK, 292, 226);
            Shown += delegate { FillProperties(); };
        }

        /// <summary>Whether a group (true) or a computer or user is shown.</summary>
        public void GroupToShow(bool blnGroup)
        {
            m_blnGroup = blnGroup;
        }

        public void FillProperties()
        {
            lvwProperties.Items.Clear();
            if (m_blnGroup)
            {
                Add("Group", GroupName);
                Add("Members", childSystemno);
            }
            else
            {
                Add("Name", SystemAlias);
                Add("Computer", SystemName);
                Add("Group", GroupNameVal);
                Add("IP Address", IPaddress);
                Add("Status", ConnectionStat);
            }
        }

        private void Add(string strName, string strValue)
        {
            lvwProperties.Items.Add(strName).SubItems.Add(strValue);
        }
    }
}
