using System;
using System.Data;
using System.Windows.Forms;

namespace BelreRix
{
    /// <summary>
    /// Moves every computer (or user) of one group into another group, then reloads the trees.
    /// </summary>
    public class frmMoveComputers : Form
    {
        internal Label lblApp;
        internal Label lblSource;
        internal ComboBox cboSource;
        internal ComboBox cboTarget;

        public frmMoveComputers()
        {
            DialogLayout.Frame(this, "Move", 360, 140);
            lblApp = DialogLayout.Label(this, "lblApp", "", 12, 10, 336);
            lblSource = DialogLayout.Label(this, "lblSource", "Source", 12, 40, 70);
            cboSource = Combo("cboSource", 40);
            DialogLayout.Label(this, "lblTarget", "Target", 12, 70, 70);
            cboTarget = Combo("cboTarget", 70);
            Button btnMove = DialogLayout.Button(this, "btnMove", "Move", DialogResult.None, 180, 105);
            CancelButton = DialogLayout.Button(this, "btnCancel", "Cancel", DialogResult.Cancel, 268, 105);
            btnMove.Click += delegate
            {
                if (cboSource.SelectedValue != null && cboTarget.SelectedValue != null && MoveAll(cboSource.SelectedValue.ToString(), cboTarget.SelectedValue.ToString()) >= 0)
                {
                    DialogResult = DialogResult.OK;
                }
            };
            Load += delegate { FillGroups(); };
        }

        private ComboBox Combo(string strName, int intY)
        {
            ComboBox cbo = new ComboBox();
            cbo.Name = strName;
            cbo.DropDownStyle = ComboBoxStyle.DropDownList;
            cbo.SetBounds(90, intY, 258, 22);
            Controls.Add(cbo);
            return cbo;
        }

        public void FillGroups()
        {
            int intType = Config.g_frmMain.tabCW.SelectedIndex;
            cboSource.DataSource = Config.g_objOptions.getGroups(intType);
            cboTarget.DataSource = Config.g_objOptions.getGroups(intType);
            cboSource.DisplayMember = cboTarget.DisplayMember = "GROUP_NAME";
            cboSource.ValueMember = cboTarget.ValueMember = "GROUP_ID";
        }

        /// <summary>Moves the members of the source group; the number moved.</summary>
        public int MoveAll(string strSourceID, string strTargetID)
        {
            if (strSourceID == strTargetID)
            {
                return 0;
            }
            int intType = Config.g_frmMain.tabCW.SelectedIndex;
            int intMoved = 0;
            TreeNode root = intType == 0 ? Config.g_frmMain.trePC.Nodes[0] : Config.g_frmMain.treUser.Nodes[0];
            TreeNode source = frmMain.GetTreenodeGroup(root, strSourceID) ?? (root.Tag.ToString() == strSourceID ? root : null);
            if (source == null)
            {
                return 0;
            }
            foreach (TreeNode node in source.Nodes)
            {
                if ((node.ImageIndex == 3 || node.ImageIndex == 4) && frmMain.objNode.DragNode(node.Tag.ToString(), strTargetID, false, intType))
                {
                    intMoved++;
                }
            }
            if (intType == 0)
            {
                frmMain.objNode.getTreeDetails(ref Config.g_frmMain.trePC, true, 0, -1);
            }
            else
            {
                frmMain.objNode.getTreeDetailsUser(ref Config.g_frmMain.treUser, true, 1, -1);
            }
            return intMoved;
        }
    }
}
