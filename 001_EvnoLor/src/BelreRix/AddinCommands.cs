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
        /// The product panel flp+strModule: the title control over the menu mnuItemStrip+strModule.
        /// </summary>
        public static FlowLayoutPanel CreatePanel(string strModule, string strTag, Control ctlTitle, Action<ToolStrip, bool> addItems)
        {
            FlowLayoutPanel objFlowPanel = new FlowLayoutPanel();
            objFlowPanel.Name = "flp" + strModule;
            objFlowPanel.Tag = strTag;
            objFlowPanel.FlowDirection = FlowDirection.TopDown;
            objFlowPanel.AutoSize = true;
            objFlowPanel.Controls.Add(ctlTitle);
            MenuStrip objMenuStrip = new MenuStrip();
            objMenuStrip.Name = "mnuItemStrip" + strModule;
            objMenuStrip.LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;
            objMenuStrip.BackColor = Color.Transparent;
            addItems(objMenuStrip, true);
            objFlowPanel.Controls.Add(objMenuStrip);
            return objFlowPanel;
        }
    }
}
