/*
 * Plain holder for a tree's current node, its selected nodes and two scroll values, with no logic
 * of its own.
 */
#region using

using System.Collections.Generic;
using System.Windows.Forms;
using Telerik.WinControls.UI;

#endregion

namespace Telerik.WinControls.Export
{
    internal class TreeViewExportState
    {
        public TreeViewExportState()
        {
            // Starts empty so callers can add nodes without a null check, though the public setter
            // can still replace or null it.
            SelectedNodes = new List<RadTreeNode>();
        }

        public RadTreeNode CurrentNode { get; set; }

        public List<RadTreeNode> SelectedNodes { get; set; }

        public int HorizontalScrollbarValue { get; set; }

        public int VerticalScrolbarValue { get; set; }
    }
}
