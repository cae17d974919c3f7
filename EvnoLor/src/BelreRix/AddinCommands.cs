using System;
using System.Drawing;
using System.Windows.Forms;

namespace BelreRix
{
    /// <summary>
    /// What a plug-in hands the console in InterfaceApplication.AddCommandsInfo: its product
    /// panel (a title over a menu) and its toolbar, both filled by the plug-in's own list of
    /// commands; a command that fails is logged to the console.
    /// </summary>
    public static class AddinCommands
    {
        /// <summary>
        /// Adds a command: a menu item named strName (blnText) or a toolbar button named
        /// tlsbtn... in its place.
        /// </summary>
        public static void AddItem(ToolStrip objStrip, bool blnText, string strText, string strName, EventHandler handler, InterfaceApplication objConsole)
        {
            ToolStripItem objItem = blnText ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripButton();
            objItem.Text = strText;
            objItem.ToolTipText = strText;
            objItem.TextAlign = ContentAlignment.MiddleLeft;
            objItem.Name = blnText ? strName : strName.Replace("mnu", "tlsbtn");
            objItem.Click += delegate (object sender, EventArgs e)
            {
                try
                {
                    handler(sender, e);
                }
                catch (Exception exp)
                {
                    objConsole.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + Environment.NewLine + exp.StackTrace, 0, true);
                }
            };
            objStrip.Items.Add(objItem);
        }

        /// <summary>The toolbar tls+strModule, tagged with the plug-in's panel tag.</summary>
        public static ToolStrip CreateToolStrip(string strModule, string strTag, Action<ToolStrip, bool> addItems)
        {
            ToolStrip objToolStrip = new ToolStrip();
            objToolStrip.Name = "tls" + strModule;
            objToolStrip.Tag = strTag;
            addItems(objToolStrip, false);
            objToolStrip.BackColor = SystemColors.ControlLightLight;
            return objToolStrip;
        }

        /// <summary>
        /// The product panel flp+strModule, in the shape the console reads (BCAddin.CreatePanel's):
        /// the header tpanelHeader+strModule (icon, the title control, the up/down picture at
        /// Controls[2]) over the bottom panel whose Controls[0] is the menu mnuItemStrip+strModule.
        /// </summary>
        public static FlowLayoutPanel CreatePanel(string strModule, string strTag, Control ctlTitle, Action<ToolStrip, bool> addItems)
        {
            TableLayoutPanel tlpHeader = new TableLayoutPanel();
            tlpHeader.Name = "tpanelHeader" + strModule;
            tlpHeader.Size = new Size(218, 29);
            tlpHeader.Padding = new Padding(4);
            tlpHeader.Margin = new Padding(0);
            tlpHeader.RowCount = 1;
            tlpHeader.ColumnCount = 3;
            tlpHeader.Controls.Add(new PictureBox { Name = "pboxIcon" + strModule, Size = new Size(16, 16) }, 0, 0);
            ctlTitle.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            tlpHeader.Controls.Add(ctlTitle, 1, 0);
            tlpHeader.Controls.Add(new PictureBox { Name = "pboxUpDown" + strModule, Size = new Size(16, 16) }, 2, 0);
            tlpHeader.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 11.50F));
            tlpHeader.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 77.00F));
            tlpHeader.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 11.50F));
            MenuStrip objMenuStrip = new MenuStrip();
            objMenuStrip.Name = "mnuItemStrip" + strModule;
            objMenuStrip.LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;
            objMenuStrip.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            objMenuStrip.BackColor = Color.Transparent;
            addItems(objMenuStrip, true);
            FlowLayoutPanel objBottomFlowPanel = new FlowLayoutPanel();
            objBottomFlowPanel.Name = "InnerFlowLayoutPanel1";
            objBottomFlowPanel.FlowDirection = FlowDirection.TopDown;
            objBottomFlowPanel.AutoSize = true;
            objBottomFlowPanel.Margin = new Padding(0);
            objBottomFlowPanel.Controls.Add(objMenuStrip);
            FlowLayoutPanel objFlowPanel = new FlowLayoutPanel();
            objFlowPanel.Name = "flp" + strModule;
            objFlowPanel.Tag = strTag;
            objFlowPanel.FlowDirection = FlowDirection.TopDown;
            objFlowPanel.Margin = new Padding(0);
            // The bottom panel stays under the header (a wrap put it beside, outside the slot).
            objFlowPanel.WrapContents = false;
            objFlowPanel.AutoSize = true;
            objFlowPanel.Controls.Add(tlpHeader);
            objFlowPanel.Controls.Add(objBottomFlowPanel);
            return objFlowPanel;
        }
    }
}
