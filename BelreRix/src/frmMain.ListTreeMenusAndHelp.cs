/*
 * Handles the main form's menu commands, tree and list clicks, and help items. The view-mode
 * handlers keep the mnuView* and mnuList* menu groups checked in step and switch both list views
 * together. Refresh, find and add commands hand off to form helpers and report failures. Clicks in
 * the computer tree or list pass kind 0, and clicks on the user side pass kind 1. Each click sends
 * the selected item, its containing group, and the operator's ID, type and permission strings to
 * obj.SendtoPlugins, then updates menus and the tick image. The registration and
 * computer-management dialogs chain into each other while the user keeps answering Yes.
 */
namespace BelreRix
{
#region usings
using static BelreRix.OperatorConfig;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

#endregion

#region Class frmMain

public partial class frmMain : Form
{
#region Events
/// <summary>
/// Sends a refresh request for the current selection through refreshDataToClients. In this catch
/// block, one specific HRESULT is treated as meaning the selected group or computer has been
/// removed. The user is told, and the whole console is reloaded through menuRefresh. Any other
/// exception is shown with its own message, and both cases are logged first.
/// </summary>
private void mnuRefresh_Click( System.Object sender, System.EventArgs e )
{
    try
    {
        refreshDataToClients();
    }
    catch ( Exception ex )
    {
        // The log entry is the HRESULT, a colon, the message, then the stack trace on the next
        // line. Every handler in this file writes this same format.
        clsLogToFile.WriteFile( Convert.ToString( Marshal.GetHRForException( ex ) ) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError );
        // This is the only value that triggers the removed-item message and console reload. Every
        // other HRESULT falls through to the plain error box.
        if ( Marshal.GetHRForException( ex ) == -2147467262 )
        {
            MessageBox.Show( "The group/computer you are trying to access is removed. Press OK to refresh the console.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error );
            menuRefresh();
        }
        else
        {
            MessageBox.Show( ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error );
        }
    }
}
/// <summary>
/// Switches to large icons. Each of the four view handlers unchecks the other three menu pairs and
/// checks its own pair, so only one mode appears ticked in both menus. Both lvwPC and lvwUser
/// change together, so the computer and user tabs always share one view mode. Failures are logged
/// but not shown.
/// </summary>
private void mnuListLarge_Click( System.Object sender, System.EventArgs e )
{
    try
    {
        mnuViewSmall.Checked = false;
        mnuListSmall.Checked = false;
        mnuViewList.Checked = false;
        mnuListList.Checked = false;
        mnuViewDetails.Checked = false;
        mnuListDetails.Checked = false;
        mnuViewLarge.Checked = true;
        mnuListLarge.Checked = true;
        lvwPC.View = View.LargeIcon;
        lvwUser.View = View.LargeIcon;
    }
    catch ( Exception ex )
    {
        clsLogToFile.WriteFile( Convert.ToString( Marshal.GetHRForException( ex ) ) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError );
    }
}
/// <summary>
/// Selects small icons, using the same pattern as the large-icon handler: it clears the other
/// pairs, ticks both of its own items and sets both list views.
/// </summary>
private void mnuListSmall_Click( System.Object sender, System.EventArgs e )
{
    try
    {
        mnuViewLarge.Checked = false;
        mnuListLarge.Checked = false;
        mnuViewList.Checked = false;
        mnuListList.Checked = false;
        mnuViewDetails.Checked = false;
        mnuListDetails.Checked = false;
        mnuViewSmall.Checked = true;
        mnuListSmall.Checked = true;
        lvwPC.View = View.SmallIcon;
        lvwUser.View = View.SmallIcon;
    }
    catch ( Exception ex )
    {
        clsLogToFile.WriteFile( Convert.ToString( Marshal.GetHRForException( ex ) ) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError );
    }
}
/// <summary>
/// Selects list mode for both list views and keeps the two menu groups' ticks in step.
/// </summary>
private void mnuListList_Click( System.Object sender, System.EventArgs e )
{
    try
    {
        mnuViewSmall.Checked = false;
        mnuListSmall.Checked = false;
        mnuViewDetails.Checked = false;
        mnuListDetails.Checked = false;
        mnuViewLarge.Checked = false;
        mnuListLarge.Checked = false;
        mnuViewList.Checked = true;
        mnuListList.Checked = true;
        lvwPC.View = View.List;
        lvwUser.View = View.List;
    }
    catch ( Exception ex )
    {
        clsLogToFile.WriteFile( Convert.ToString( Marshal.GetHRForException( ex ) ) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError );
    }
}
/// <summary>
/// Selects details mode for both list views and keeps the two menu groups' ticks in step.
/// </summary>
private void mnuListDetails_Click( System.Object sender, System.EventArgs e )
{
    try
    {
        mnuViewSmall.Checked = false;
        mnuListSmall.Checked = false;
        mnuViewLarge.Checked = false;
        mnuListLarge.Checked = false;
        mnuViewList.Checked = false;
        mnuListList.Checked = false;
        mnuViewDetails.Checked = true;
        mnuListDetails.Checked = true;
        lvwPC.View = View.Details;
        lvwUser.View = View.Details;
    }
    catch ( Exception ex )
    {
        clsLogToFile.WriteFile( Convert.ToString( Marshal.GetHRForException( ex ) ) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError );
    }
}
/// <summary>
/// The list context menu and the tree context menu both call the same getFind. Errors are logged
/// and then shown with an error icon.
/// </summary>
private void mnuListFind_Click( System.Object sender, System.EventArgs e )
{
    try
    {
        getFind();
    }
    catch ( Exception ex )
    {
        clsLogToFile.WriteFile( Convert.ToString( Marshal.GetHRForException( ex ) ) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError );
        MessageBox.Show( ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error );
    }
}
/// <summary>
/// Tree-menu counterpart of mnuListFind_Click, with identical behaviour.
/// </summary>
private void mnuTreeFind_Click( System.Object sender, System.EventArgs e )
{
    try
    {
        getFind();
    }
    catch ( Exception ex )
    {
        clsLogToFile.WriteFile( Convert.ToString( Marshal.GetHRForException( ex ) ) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError );
        MessageBox.Show( ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error );
    }
}
/// <summary>
/// Reloads the whole console through menuRefresh. mnuListRefresh_Click does the same, but its
/// failure box uses a warning icon instead of an error icon.
/// </summary>
private void mnuTreeRefresh_Click( System.Object sender, System.EventArgs e )
{
    try
    {
        menuRefresh();
    }
    catch ( Exception ex )
    {
        clsLogToFile.WriteFile( Convert.ToString( Marshal.GetHRForException( ex ) ) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError );
        MessageBox.Show( ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error );
    }
}

/// <summary>
/// Creates a group through addNewGroup, and shows any failure as a warning after logging it.
/// </summary>
private void mnuTreeAddNew_Click( System.Object sender, System.EventArgs e )
{
    try
    {
        addNewGroup();
    }
    catch ( Exception ex )
    {
        clsLogToFile.WriteFile( Convert.ToString( Marshal.GetHRForException( ex ) ) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError );
        MessageBox.Show( ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning );
    }
}

/// <summary>
/// Draws two one-pixel lines in the system control colour across the full width of the tool strip
/// panel on every repaint. The first line sits at y = Top − 24, which mixes the panel's
/// parent-relative Top with its own drawing coordinates. The second line is on the panel's bottom
/// pixel row, at Height − 1.
/// </summary>
private void flpToolStripPanel_Paint( System.Object sender, System.Windows.Forms.PaintEventArgs e )
{
    e.Graphics.DrawLine( new Pen( System.Drawing.SystemColors.Control, 1 ), new Point( 0, flpToolStripPanel.Top - 24 ), new Point( flpToolStripPanel.Width, flpToolStripPanel.Top - 24 ) );
    e.Graphics.DrawLine( new Pen( System.Drawing.SystemColors.Control, 1 ), new Point( 0, flpToolStripPanel.Height - 1 ), new Point( flpToolStripPanel.Width, flpToolStripPanel.Height - 1 ) );
}
/// <summary>
/// Same refresh path and removed-item handling as mnuRefresh_Click, reached from a different menu
/// item.
/// </summary>
private void mnuRefreshDataToClients_Click( System.Object sender, System.EventArgs e )
{
    try
    {
        refreshDataToClients();
    }
    catch ( Exception ex )
    {
        clsLogToFile.WriteFile( Convert.ToString( Marshal.GetHRForException( ex ) ) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError );
        if ( Marshal.GetHRForException( ex ) == -2147467262 )
        {
            MessageBox.Show( "The group/computer you are trying to access is removed. Press OK to refresh the console.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error );
            menuRefresh();
        }
        else
        {
            MessageBox.Show( ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error );
        }
    }
}
/// <summary>
/// Builds and sends one refresh message for the selected item over Config.g_sktConsole. Tab 0 looks
/// at lvwPC or trePC, and tab 1 looks at lvwUser or treUser. Only the control whose Name matches
/// ActiveControl is read. getRefreshData receives the item's Tag in either its first or second
/// slot, with "0" in the other slot. Example: with the computer list active and a focused item of
/// ImageIndex 4 and Tag 57, it sends getRefreshData("0", "57", Normal, 0). Any other tab, control
/// or image index sends nothing, and exceptions are only logged.
/// </summary>
private void refreshDataToClients()
{
    try
    {
        // The tab index decides which pair of controls is consulted, and it is also passed through
        // as the last argument of getRefreshData.
        if ( tabCW.SelectedIndex == 0 )
        {
            // The routing depends on the click handlers setting ActiveControl. A list with focus
            // sends its focused item, and a tree with focus sends its selected node.
            if ( this.ActiveControl.Name == "lvwPC" )
            {
                // Runs before FocusedItem is read, so the item chosen for the message is decided
                // after this call.
                AvoidListMultipleSelection();
                if ( lvwPC.FocusedItem.ImageIndex == 1 )
                    socketConsole.Send( Config.g_sktConsole, getRefreshData( lvwPC.FocusedItem.Tag.ToString(), "0", socketConsole.g_CWrefreshType.Normal, tabCW.SelectedIndex ) );
                else if ( lvwPC.FocusedItem.ImageIndex == 3 || lvwPC.FocusedItem.ImageIndex == 4 )
                    socketConsole.Send( Config.g_sktConsole, getRefreshData( "0", lvwPC.FocusedItem.Tag.ToString(), socketConsole.g_CWrefreshType.Normal, tabCW.SelectedIndex ) );
            }
            else if ( this.ActiveControl.Name == "trePC" )
            {
                // A tree node puts its tag in the first slot for image index 0 or 1, while the
                // list branch above accepts only 1. Indexes 3 and 4 use the second slot in both
                // branches.
                if ( trePC.SelectedNode.ImageIndex == 0 || trePC.SelectedNode.ImageIndex == 1 )
                    socketConsole.Send( Config.g_sktConsole, getRefreshData( trePC.SelectedNode.Tag.ToString(), "0", socketConsole.g_CWrefreshType.Normal, tabCW.SelectedIndex ) );
                else if ( trePC.SelectedNode.ImageIndex == 3 || trePC.SelectedNode.ImageIndex == 4 )
                    socketConsole.Send( Config.g_sktConsole, getRefreshData( "0", trePC.SelectedNode.Tag.ToString(), socketConsole.g_CWrefreshType.Normal, tabCW.SelectedIndex ) );
            }
        }
        else if ( tabCW.SelectedIndex == 1 )
        {
            // The user-tab branch mirrors the computer-tab branch, with the same image-index rules
            // applied to lvwUser and treUser.
            if ( this.ActiveControl.Name == "lvwUser" )
            {
                AvoidListMultipleSelection();
                if ( lvwUser.FocusedItem.ImageIndex == 1 )
                    socketConsole.Send( Config.g_sktConsole, getRefreshData( lvwUser.FocusedItem.Tag.ToString(), "0", socketConsole.g_CWrefreshType.Normal, tabCW.SelectedIndex ) );
                else if ( lvwUser.FocusedItem.ImageIndex == 3 || lvwUser.FocusedItem.ImageIndex == 4 )
                    socketConsole.Send( Config.g_sktConsole, getRefreshData( "0", lvwUser.FocusedItem.Tag.ToString(), socketConsole.g_CWrefreshType.Normal, tabCW.SelectedIndex ) );
            }
            else if ( this.ActiveControl.Name == "treUser" )
            {
                if ( treUser.SelectedNode.ImageIndex == 0 || treUser.SelectedNode.ImageIndex == 1 )
                    socketConsole.Send( Config.g_sktConsole, getRefreshData( treUser.SelectedNode.Tag.ToString(), "0", socketConsole.g_CWrefreshType.Normal, tabCW.SelectedIndex ) );
                else if ( treUser.SelectedNode.ImageIndex == 3 || treUser.SelectedNode.ImageIndex == 4 )
                    socketConsole.Send( Config.g_sktConsole, getRefreshData( "0", treUser.SelectedNode.Tag.ToString(), socketConsole.g_CWrefreshType.Normal, tabCW.SelectedIndex ) );
            }
        }
    }
    catch ( Exception ex )
    {
        clsLogToFile.WriteFile( Convert.ToString( Marshal.GetHRForException( ex ) ) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError );
    }
}
/// <summary>
/// Handles a click in the user tree and notifies plugins with kind 1. Nodes with image index 5 or 6
/// return at once, with no plugin call, no menu change and no showMenuItems. For other nodes, a
/// root node passes its own tag and text as the parent fields, and a child passes its Parent's tag
/// and text. When no node is selected, only showMenuItems runs.
/// </summary>
private void treUser_MouseClick( object sender, System.Windows.Forms.MouseEventArgs e )
{
    try
    {
        // This is set before anything else, so refreshDataToClients, which routes by
        // ActiveControl.Name, targets the user tree afterwards.
        this.ActiveControl = treUser;
        if ( treUser.SelectedNode != null )
        {
            if ( treUser.SelectedNode.ImageIndex == 5 || treUser.SelectedNode.ImageIndex == 6 )
                return;
            else
            {
                if ( treUser.SelectedNode.Parent == null )
                {
                    // The arguments are: kind, selected tag twice, image index, text, then parent
                    // tag and parent text. A root node stands in as its own parent. Kind 1 is
                    // passed by every user-side handler here, and 0 by every computer-side
                    // handler.
                    obj.SendtoPlugins( 1, Convert.ToInt32( treUser.SelectedNode.Tag ), Convert.ToInt32( treUser.SelectedNode.Tag ), treUser.SelectedNode.ImageIndex, treUser.SelectedNode.Text, Convert.ToInt32( treUser.SelectedNode.Tag ), treUser.SelectedNode.Text, trePC, treUser, MainOperations.g_intOperatorID, MainOperations.g_intOperatorType, MainOperations.g_strBCPermissions, MainOperations.g_strBRPermissions, MainOperations.g_strAPPermissions, MainOperations.g_strPMPermissions );
                    DisableMenuitems( treUser.SelectedNode.ImageIndex );
                    // SetTickImage receives the same kind value, 1, as the plugin call and updates
                    // flpMainPanel by reference.
                    SetTickImage( Convert.ToInt32( treUser.SelectedNode.Tag ), Convert.ToInt32( treUser.SelectedNode.Tag ), treUser.SelectedNode.ImageIndex, 1, ref flpMainPanel );
                }
                else
                {
                    obj.SendtoPlugins( 1, Convert.ToInt32( treUser.SelectedNode.Tag ), Convert.ToInt32( treUser.SelectedNode.Tag ), treUser.SelectedNode.ImageIndex, treUser.SelectedNode.Text, Convert.ToInt32( treUser.SelectedNode.Parent.Tag ), treUser.SelectedNode.Parent.Text, trePC, treUser, MainOperations.g_intOperatorID, MainOperations.g_intOperatorType, MainOperations.g_strBCPermissions, MainOperations.g_strBRPermissions, MainOperations.g_strAPPermissions, MainOperations.g_strPMPermissions );
                    DisableMenuitems( treUser.SelectedNode.ImageIndex );
                    SetTickImage( Convert.ToInt32( treUser.SelectedNode.Tag ), Convert.ToInt32( treUser.SelectedNode.Tag ), treUser.SelectedNode.ImageIndex, 1, ref flpMainPanel );
                }
            }
        }
        // Runs for every path except the early return for image index 5 or 6, including when
        // nothing is selected.
        showMenuItems();
    }
    catch ( Exception ex )
    {
        clsLogToFile.WriteFile( Convert.ToString( Marshal.GetHRForException( ex ) ) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError );
    }
}
/// <summary>
/// Handles a click in the computer tree and notifies plugins with kind 0. It differs from
/// treUser_MouseClick in three ways. An image index of 5 or 6 calls DisableMenuitems(5) before
/// returning. ActiveControl is set only after that check. No SetTickImage call is made, and
/// showMenuItems runs only when a node is selected.
/// </summary>
private void trePC_MouseClick( object sender, System.Windows.Forms.MouseEventArgs e )
{
    try
    {
        if ( trePC.SelectedNode != null )
        {
            if ( trePC.SelectedNode.ImageIndex == 5 || trePC.SelectedNode.ImageIndex == 6 )
            {
                DisableMenuitems( 5 );
                return;
            }
        }
        // Nodes with image index 5 or 6 returned above, so trePC becomes the refresh target only
        // for other nodes.
        this.ActiveControl = trePC;
        if ( trePC.SelectedNode != null )
        {
            if ( trePC.SelectedNode.Parent == null )
            {
                obj.SendtoPlugins( 0, Convert.ToInt32( trePC.SelectedNode.Tag ), Convert.ToInt32( trePC.SelectedNode.Tag ), trePC.SelectedNode.ImageIndex, trePC.SelectedNode.Text, Convert.ToInt32( trePC.SelectedNode.Tag ), trePC.SelectedNode.Text, trePC, treUser, MainOperations.g_intOperatorID, MainOperations.g_intOperatorType, MainOperations.g_strBCPermissions, MainOperations.g_strBRPermissions, MainOperations.g_strAPPermissions, MainOperations.g_strPMPermissions );
                DisableMenuitems( trePC.SelectedNode.ImageIndex );
            }
            else
            {
                // A child node reports its Parent's tag and text as the group fields. A root node,
                // in the branch above, repeats its own tag and text.
                obj.SendtoPlugins( 0, Convert.ToInt32( trePC.SelectedNode.Tag ), Convert.ToInt32( trePC.SelectedNode.Tag ), trePC.SelectedNode.ImageIndex, trePC.SelectedNode.Text, Convert.ToInt32( trePC.SelectedNode.Parent.Tag ), trePC.SelectedNode.Parent.Text, trePC, treUser, MainOperations.g_intOperatorID, MainOperations.g_intOperatorType, MainOperations.g_strBCPermissions, MainOperations.g_strBRPermissions, MainOperations.g_strAPPermissions, MainOperations.g_strPMPermissions );
                DisableMenuitems( trePC.SelectedNode.ImageIndex );
            }
            showMenuItems();
        }
    }
    catch ( Exception ex )
    {
        clsLogToFile.WriteFile( Convert.ToString( Marshal.GetHRForException( ex ) ) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError );
    }
}

/// <summary>
/// Same as mnuTreeRefresh_Click, except errors appear with a warning icon.
/// </summary>
private void mnuListRefresh_Click( System.Object sender, System.EventArgs e )
{
    try
    {
        menuRefresh();
    }
    catch ( Exception ex )
    {
        clsLogToFile.WriteFile( Convert.ToString( Marshal.GetHRForException( ex ) ) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError );
        MessageBox.Show( ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning );
    }
}
/// <summary>
/// Notifies plugins about the focused user-list item with kind 1. The group fields come from the
/// user tree. If the selected node has image index 3 or 4, its Parent supplies the tag and text,
/// otherwise the node itself does. With no tree selection, tagID and tagText keep their initial
/// values. Example: selected node "Sales" with Tag 12 and ImageIndex 1, and focused item Tag 40
/// with ImageIndex 3, gives SendtoPlugins(1, 12, 40, 3, itemText, 12, "Sales", …).
/// </summary>
private void lvwUser_Click( System.Object sender, System.EventArgs e )
{
    int tagID = 0;
    string tagText = "";
    try
    {
        if ( treUser.SelectedNode != null )
        {
            if ( treUser.SelectedNode.ImageIndex == 3 || treUser.SelectedNode.ImageIndex == 4 )
            {
                // The Parent is used here because a node with image index 3 or 4 is treated as
                // sitting inside a group rather than being one.
                tagID = Convert.ToInt32( treUser.SelectedNode.Parent.Tag );
                tagText = treUser.SelectedNode.Parent.Text;
            }
            else
            {
                tagID = Convert.ToInt32( treUser.SelectedNode.Tag );
                tagText = treUser.SelectedNode.Text;
            }
        }
        if ( lvwUser.FocusedItem != null )
        {
            // The group tag fills both the second and sixth arguments, while the item's own tag
            // goes in the third.
            obj.SendtoPlugins( 1, Convert.ToInt32( tagID ), Convert.ToInt32( lvwUser.FocusedItem.Tag ), lvwUser.FocusedItem.ImageIndex, lvwUser.FocusedItem.Text, Convert.ToInt32( tagID ), tagText, trePC, treUser, MainOperations.g_intOperatorID, MainOperations.g_intOperatorType, MainOperations.g_strBCPermissions, MainOperations.g_strBRPermissions, MainOperations.g_strAPPermissions, MainOperations.g_strPMPermissions );
            DisableMenuitems( lvwUser.FocusedItem.ImageIndex );
            SetTickImage( Convert.ToInt32( lvwUser.FocusedItem.Tag ), Convert.ToInt32( lvwUser.FocusedItem.Tag ), lvwUser.FocusedItem.ImageIndex, 1, ref flpMainPanel );
        }
    }
    catch ( Exception ex )
    {
        clsLogToFile.WriteFile( Convert.ToString( Marshal.GetHRForException( ex ) ) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError );
        MessageBox.Show( ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning );
    }
}
/// <summary>
/// Does the same plugin notification as lvwUser_Click, then adjusts the context menu from the first
/// selected item. Image index 3 shows mnuName and its separator and disables Expand and Collapse.
/// Image index 4 only disables Expand and Collapse. Other indexes leave the menu unchanged.
/// </summary>
private void lvwUser_MouseClick( System.Object sender, System.Windows.Forms.MouseEventArgs e )
{
    int tagID = 0;
    string tagText = "";
    try
    {
        if ( treUser.SelectedNode != null )
        {
            if ( treUser.SelectedNode.ImageIndex == 3 || treUser.SelectedNode.ImageIndex == 4 )
            {
                tagID = Convert.ToInt32( treUser.SelectedNode.Parent.Tag );
                tagText = treUser.SelectedNode.Parent.Text;
            }
            else
            {
                tagID = Convert.ToInt32( treUser.SelectedNode.Tag );
                tagText = treUser.SelectedNode.Text;
            }
        }
        if ( lvwUser.FocusedItem != null )
        {
            obj.SendtoPlugins( 1, Convert.ToInt32( tagID ), Convert.ToInt32( lvwUser.FocusedItem.Tag ), lvwUser.FocusedItem.ImageIndex, lvwUser.FocusedItem.Text, Convert.ToInt32( tagID ), tagText, trePC, treUser, MainOperations.g_intOperatorID, MainOperations.g_intOperatorType, MainOperations.g_strBCPermissions, MainOperations.g_strBRPermissions, MainOperations.g_strAPPermissions, MainOperations.g_strPMPermissions );
            DisableMenuitems( lvwUser.FocusedItem.ImageIndex );
            SetTickImage( Convert.ToInt32( lvwUser.FocusedItem.Tag ), Convert.ToInt32( lvwUser.FocusedItem.Tag ), lvwUser.FocusedItem.ImageIndex, 1, ref flpMainPanel );
        }
        // The menu adjustment reads SelectedItems[0], not FocusedItem, and is skipped when nothing
        // is selected.
        if ( lvwUser.SelectedItems.Count > 0 )
        {
            if ( lvwUser.SelectedItems[0].ImageIndex == 3 )
            {
                mnuName.Visible = true;
                toolStripSeparator31.Visible = true;
                mnuExpand.Enabled = false;
                mnuCollapse.Enabled = false;
            }
            else if ( lvwUser.SelectedItems[0].ImageIndex == 4 )
            {
                mnuExpand.Enabled = false;
                mnuCollapse.Enabled = false;
            }
        }
    }
    catch ( Exception ex )
    {
        clsLogToFile.WriteFile( Convert.ToString( Marshal.GetHRForException( ex ) ) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError );
        MessageBox.Show( ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning );
    }
}
/// <summary>
/// Mirrors lvwUser_MouseClick for the computer side. It reads the group from trePC, passes kind 0
/// to SendtoPlugins and SetTickImage, and makes the same menu changes for image indexes 3 and 4.
/// </summary>
private void lvwPC_MouseClick( System.Object sender, System.Windows.Forms.MouseEventArgs e )
{
    int tagID = 0;
    string tagText = "";
    try
    {
        if ( trePC.SelectedNode != null )
        {
            // An image index of 3 or 4 on the selected tree node sends its Parent's tag and text.
            // Any other index sends the node's own tag and text.
            if ( trePC.SelectedNode.ImageIndex == 3 || trePC.SelectedNode.ImageIndex == 4 )
            {
                tagID = Convert.ToInt32( trePC.SelectedNode.Parent.Tag );
                tagText = trePC.SelectedNode.Parent.Text;
            }
            else
            {
                tagID = Convert.ToInt32( trePC.SelectedNode.Tag );
                tagText = trePC.SelectedNode.Text;
            }
        }
        if ( lvwPC.FocusedItem != null )
        {
            obj.SendtoPlugins( 0, Convert.ToInt32( tagID ), Convert.ToInt32( lvwPC.FocusedItem.Tag ), lvwPC.FocusedItem.ImageIndex, lvwPC.FocusedItem.Text, Convert.ToInt32( tagID ), tagText, trePC, treUser, MainOperations.g_intOperatorID, MainOperations.g_intOperatorType, MainOperations.g_strBCPermissions, MainOperations.g_strBRPermissions, MainOperations.g_strAPPermissions, MainOperations.g_strPMPermissions );
            DisableMenuitems( lvwPC.FocusedItem.ImageIndex );
            // The tick image uses kind 0 here, matching the plugin call above.
            SetTickImage( Convert.ToInt32( lvwPC.FocusedItem.Tag ), Convert.ToInt32( lvwPC.FocusedItem.Tag ), lvwPC.FocusedItem.ImageIndex, 0, ref flpMainPanel );
        }
        if ( lvwPC.SelectedItems.Count > 0 )
        {
            if ( lvwPC.SelectedItems[0].ImageIndex == 3 )
            {
                mnuName.Visible = true;
                toolStripSeparator31.Visible = true;
                mnuExpand.Enabled = false;
                mnuCollapse.Enabled = false;
            }
            else if ( lvwPC.SelectedItems[0].ImageIndex == 4 )
            {
                mnuExpand.Enabled = false;
                mnuCollapse.Enabled = false;
            }
        }
    }
    catch ( Exception ex )
    {
        clsLogToFile.WriteFile( Convert.ToString( Marshal.GetHRForException( ex ) ) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError );
        MessageBox.Show( ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning );
    }
}
/// <summary>
/// Computer-side counterpart of lvwUser_Click. It forwards the focused lvwPC item with kind 0 and
/// the group taken from trePC, without changing any menu items.
/// </summary>
private void lvwPC_Click( System.Object sender, System.EventArgs e )
{
    int tagID = 0;
    string tagText = "";
    try
    {
        if ( trePC.SelectedNode != null )
        {
            if ( trePC.SelectedNode.ImageIndex == 3 || trePC.SelectedNode.ImageIndex == 4 )
            {
                tagID = Convert.ToInt32( trePC.SelectedNode.Parent.Tag );
                tagText = trePC.SelectedNode.Parent.Text;
            }
            else
            {
                tagID = Convert.ToInt32( trePC.SelectedNode.Tag );
                tagText = trePC.SelectedNode.Text;
            }
        }
        if ( lvwPC.FocusedItem != null )
        {
            obj.SendtoPlugins( 0, Convert.ToInt32( tagID ), Convert.ToInt32( lvwPC.FocusedItem.Tag ), lvwPC.FocusedItem.ImageIndex, lvwPC.FocusedItem.Text, Convert.ToInt32( tagID ), tagText, trePC, treUser, MainOperations.g_intOperatorID, MainOperations.g_intOperatorType, MainOperations.g_strBCPermissions, MainOperations.g_strBRPermissions, MainOperations.g_strAPPermissions, MainOperations.g_strPMPermissions );
            DisableMenuitems( lvwPC.FocusedItem.ImageIndex );
            SetTickImage( Convert.ToInt32( lvwPC.FocusedItem.Tag ), Convert.ToInt32( lvwPC.FocusedItem.Tag ), lvwPC.FocusedItem.ImageIndex, 0, ref flpMainPanel );
        }
    }
    catch ( Exception ex )
    {
        clsLogToFile.WriteFile( Convert.ToString( Marshal.GetHRForException( ex ) ) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError );
        MessageBox.Show( ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning );
    }
}

private void mnuInternetON_Click( System.Object sender, System.EventArgs e )
{
}
/// <summary>
/// Opens the documentation page through shell execution, so the system's default handler for the
/// address launches it. A failure to start is only logged. The Process object is not waited on or
/// kept once the method returns.
/// </summary>
private void mnuHelpUserGuide_Click( System.Object sender, System.EventArgs e )
{
    System.Diagnostics.Process objHelp = null;
    try
    {
        objHelp = new System.Diagnostics.Process();
        objHelp.StartInfo.UseShellExecute = true;
        objHelp.StartInfo.FileName = "http://www.vendor.example/documentation/";
        objHelp.Start();
    }
    catch ( Exception ex )
    {
        clsLogToFile.WriteFile( Convert.ToString( Marshal.GetHRForException( ex ) ) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError );
    }
    finally
    {
        objHelp = null;
    }
}
/// <summary>
/// Shows the registration dialog and stores it in Config.g_frmRegistration while it runs. When
/// Config.intRegSuccess is 1, the Cancel button and the title-bar control box are turned off. If
/// the user answers Yes, showManageComputers opens next, and it calls back here on its own Yes. The
/// two dialogs therefore alternate until one returns something other than Yes. The finally block
/// clears the reference on every exit, including exceptions.
/// </summary>
private void showRegistration()
{
    try
    {
        Config.g_frmRegistration = new frmRegistration();
        if ( Config.intRegSuccess == 1 )
        {
            Config.g_frmRegistration.btnCancel.Enabled = false;
            Config.g_frmRegistration.ControlBox = false;
        }
        else
        {
            Config.g_frmRegistration.btnCancel.Enabled = true;
            Config.g_frmRegistration.ControlBox = true;
        }
        // Only DialogResult.Yes continues the chain; any other result ends it at this step.
        if ( Config.g_frmRegistration.ShowDialog() == System.Windows.Forms.DialogResult.Yes )
            showManageComputers();
        else
            Config.g_frmRegistration = null;
    }
    catch ( Exception ex )
    {
        clsLogToFile.WriteFile( Convert.ToString( Marshal.GetHRForException( ex ) ) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError );
    }
    finally
    {
        Config.g_frmRegistration = null;
    }
}
/// <summary>
/// Same as showRegistration, but static, and its Yes answer opens showLicensedComputers. That
/// dialog calls back here on Yes, forming a second alternating pair that uses the same Config
/// fields.
/// </summary>
private static void showLicense()
{
    try
    {
        Config.g_frmRegistration = new frmRegistration();
        if ( Config.intRegSuccess == 1 )
        {
            Config.g_frmRegistration.btnCancel.Enabled = false;
            Config.g_frmRegistration.ControlBox = false;
        }
        else
        {
            Config.g_frmRegistration.btnCancel.Enabled = true;
            Config.g_frmRegistration.ControlBox = true;
        }
        if ( Config.g_frmRegistration.ShowDialog() == System.Windows.Forms.DialogResult.Yes )
            showLicensedComputers();
        else
            Config.g_frmRegistration = null;
    }
    catch ( Exception ex )
    {
        clsLogToFile.WriteFile( Convert.ToString( Marshal.GetHRForException( ex ) ) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError );
    }
    finally
    {
        Config.g_frmRegistration = null;
    }
}
/// <summary>
/// Shows the manage-computers dialog through Config.frmManageComputers. A Yes answer returns to
/// showLicense. The finally block clears the field once this call and any nested dialogs it opened
/// have returned.
/// </summary>
private static void showLicensedComputers()
{
    try
    {
        Config.frmManageComputers = new frmManageComputers();
        if ( Config.frmManageComputers.ShowDialog() == System.Windows.Forms.DialogResult.Yes )
            showLicense();
        else
            Config.frmManageComputers = null;
    }
    catch ( Exception ex )
    {
        clsLogToFile.WriteFile( Convert.ToString( Marshal.GetHRForException( ex ) ) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError );
    }
    finally
    {
        Config.frmManageComputers = null;
    }
}
/// <summary>
/// Instance counterpart of showLicensedComputers, used by the showRegistration chain. A Yes answer
/// reopens the registration dialog, and any other result ends the chain.
/// </summary>
private void showManageComputers()
{
    try
    {
        Config.frmManageComputers = new frmManageComputers();
        if ( Config.frmManageComputers.ShowDialog() == System.Windows.Forms.DialogResult.Yes )
            showRegistration();
        else
            Config.frmManageComputers = null;
    }
    catch ( Exception ex )
    {
        clsLogToFile.WriteFile( Convert.ToString( Marshal.GetHRForException( ex ) ) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError );
    }
    finally
    {
        Config.frmManageComputers = null;
    }
}
/// <summary>
/// Entry point from the Help menu into the registration and manage-computers dialog chain. Errors
/// escaping the chain are only logged.
/// </summary>
private void mnuHelpLicense_Click( System.Object sender, System.EventArgs e )
{
    try
    {
        showRegistration();
    }
    catch ( Exception ex )
    {
        clsLogToFile.WriteFile( Convert.ToString( Marshal.GetHRForException( ex ) ) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError );
    }
}
#endregion
}

#endregion
}
