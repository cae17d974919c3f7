using System;
using System.Windows.Forms;

namespace BelreRix
{
    /// <summary>
    /// Finds a group, computer or user by (part of) its name in the tree of the selected tab and
    /// selects it; Find Next goes on from the last one found.
    /// </summary>
    public class frmFind : Form
    {
        internal TextBox txtFind;
        internal Label lblResult;
        private TreeNode m_nodLast;

        public frmFind()
        {
            DialogLayout.Frame(this, "Find", 330, 100);
            DialogLayout.Label(this, "lblFind", "Find what:", 12, 15, 70);
            txtFind = DialogLayout.TextBox(this, "txtFind", 85, 12, 235);
            lblResult = DialogLayout.Label(this, "lblResult", "", 12, 42, 306);
            Button btnFind = DialogLayout.Button(this, "btnFind", "Find Next", DialogResult.None, 152, 66);
            Button btnClose = DialogLayout.Button(this, "btnClose", "Close", DialogResult.Cancel, 240, 66);
            btnFind.Click += delegate { FindNext(txtFind.Text.Trim()); };
            btnClose.Click += delegate { Close(); };
            AcceptButton = btnFind;
            CancelButton = btnClose;
            FormClosed += delegate { Config.g_frmFind = null; };
        }

        /// <summary>Selects the next node whose text holds strText; false when none is left.</summary>
        public bool FindNext(string strText)
        {
            TreeView tree = Config.g_frmMain.tabCW.SelectedIndex == (int)Config.bcType.User ? Config.g_frmMain.treUser : Config.g_frmMain.trePC;
            bool blnPassed = m_nodLast == null;
            TreeNode found = Search(tree.Nodes, strText, ref blnPassed);
            if (found == null)
            {
                lblResult.Text = "'" + strText + "' was not found.";
                m_nodLast = null;
                return false;
            }
            m_nodLast = found;
            lblResult.Text = "";
            tree.SelectedNode = found;
            found.EnsureVisible();
            tree.Focus();
            return true;
        }

        private TreeNode Search(TreeNodeCollection nodes, string strText, ref bool blnPassed)
        {
            foreach (TreeNode node in nodes)
            {
                if (blnPassed && node.Text.IndexOf(strText, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    return node;
                }
                if (node == m_nodLast)
                {
                    blnPassed = true;
                }
                TreeNode found = Search(node.Nodes, strText, ref blnPassed);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }
    }
}
