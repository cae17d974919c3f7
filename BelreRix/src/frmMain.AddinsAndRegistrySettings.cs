/*
 * Configures the main console form: it switches which product solution the trees and lists show,
 * loads plug-ins, and restores the window layout from the registry, from a per-operator settings
 * table or from built-in defaults. The three restore paths follow the same order: they pick a
 * window state, choose the PC or user tab, open or collapse the policies panel, and then open a
 * stored solution through CheckSolutionVersion and SendMessage. SendMessageLic works on the shared
 * form in Config.g_frmMain. It sets at most one of the Config.intBC, intBR, intAP and intPM flags,
 * then rebuilds both trees for that solution. Most methods catch any exception and write its
 * HRESULT, message and stack trace to the error log instead of rethrowing, so a failure leaves the
 * form partly updated and the method returns whatever result it held at that moment.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.ServiceProcess;
using Microsoft.Win32;
using System.Management;
using BelreRix.Properties;
using System.Drawing;
using System.Runtime.InteropServices;
using System.DirectoryServices;

namespace BelreRix
{
	public partial class frmMain : System.Windows.Forms.Form
	{
		/// <summary>
		/// Records the plug-in code for the chosen panel tag in Config.g_Pluggin and relabels both
		/// list views. Tags 1 to 4 map to BC, BR, AP and PM, and any other tag clears the code.
		/// Only the last column's header differs between cases: tag 1 shows Internet Status, tag 3
		/// shows Devices Blocked, and the rest show Status.
		/// </summary>
		public void setListSolutionView(int intPanelTag)
		{
			try
			{
				// RefreshList is called before the plug-in code changes, so it runs with the
				// previous value of Config.g_Pluggin.
				RefreshList();

				switch (intPanelTag)
				{
					case 1:
						Config.g_Pluggin = "BC";
						lvwPC.Columns[0].Text = "Computer";
						lvwPC.Columns[1].Text = "Client Version";
						lvwPC.Columns[2].Text = "IP Address";
						lvwPC.Columns[3].Text = "Internet Status";
						lvwPC.Columns[0].Width = 150;
						lvwPC.Columns[1].Width = 100;
						lvwPC.Columns[2].Width = 150;
						// The last column takes whatever width the first three leave, less 5. For
						// a 600-pixel list this gives 600 - (150 + 100 + 150) - 5 = 195.
						lvwPC.Columns[3].Width = lvwPC.Width - (lvwPC.Columns[0].Width + lvwPC.Columns[1].Width + lvwPC.Columns[2].Width) - 5;
						lvwUser.Columns[0].Text = "User";
						lvwUser.Columns[1].Text = "Computer";
						lvwUser.Columns[2].Text = "Internet Status";
						lvwUser.Columns[0].Width = 150;
						lvwUser.Columns[1].Width = 150;
						// The user list follows the same fill rule: a 500-pixel list leaves 500 -
						// (150 + 150) - 5 = 195 for the status column.
						lvwUser.Columns[2].Width = lvwUser.Width - (lvwUser.Columns[0].Width + lvwUser.Columns[1].Width) - 5;
						break;
					case 2:
						Config.g_Pluggin = "BR";
						lvwPC.Columns[0].Text = "Computer";
						lvwPC.Columns[1].Text = "Client Version";
						lvwPC.Columns[2].Text = "IP Address";
						lvwPC.Columns[3].Text = "Status";
						lvwPC.Columns[0].Width = 150;
						lvwPC.Columns[1].Width = 100;
						lvwPC.Columns[2].Width = 150;
						lvwPC.Columns[3].Width = lvwPC.Width - (lvwPC.Columns[0].Width + lvwPC.Columns[1].Width + lvwPC.Columns[2].Width) - 5;
						lvwUser.Columns[0].Text = "User";
						lvwUser.Columns[1].Text = "Computer";
						lvwUser.Columns[2].Text = "Status";
						lvwUser.Columns[0].Width = 150;
						lvwUser.Columns[1].Width = 150;
						lvwUser.Columns[2].Width = lvwUser.Width - (lvwUser.Columns[0].Width + lvwUser.Columns[1].Width) - 5;
						break;
					case 3:
						Config.g_Pluggin = "AP";
						lvwPC.Columns[0].Text = "Computer";
						lvwPC.Columns[1].Text = "Client Version";
						lvwPC.Columns[2].Text = "IP Address";
						lvwPC.Columns[3].Text = "Devices Blocked";
						lvwPC.Columns[0].Width = 150;
						lvwPC.Columns[1].Width = 100;
						lvwPC.Columns[2].Width = 150;
						lvwPC.Columns[3].Width = lvwPC.Width - (lvwPC.Columns[0].Width + lvwPC.Columns[1].Width + lvwPC.Columns[2].Width) - 5;
						lvwUser.Columns[0].Text = "User";
						lvwUser.Columns[1].Text = "Computer";
						lvwUser.Columns[2].Text = "Devices Blocked";
						lvwUser.Columns[0].Width = 150;
						lvwUser.Columns[1].Width = 150;
						lvwUser.Columns[2].Width = lvwUser.Width - (lvwUser.Columns[0].Width + lvwUser.Columns[1].Width) - 5;
						break;
					case 4:
						Config.g_Pluggin = "PM";
						lvwPC.Columns[0].Text = "Computer";
						lvwPC.Columns[1].Text = "Client Version";
						lvwPC.Columns[2].Text = "IP Address";
						lvwPC.Columns[3].Text = "Status";
						lvwPC.Columns[0].Width = 150;
						lvwPC.Columns[1].Width = 100;
						lvwPC.Columns[2].Width = 150;
						lvwPC.Columns[3].Width = lvwPC.Width - (lvwPC.Columns[0].Width + lvwPC.Columns[1].Width + lvwPC.Columns[2].Width) - 5;
						lvwUser.Columns[0].Text = "User";
						lvwUser.Columns[1].Text = "Computer";
						lvwUser.Columns[2].Text = "Status";
						lvwUser.Columns[0].Width = 150;
						lvwUser.Columns[1].Width = 150;
						lvwUser.Columns[2].Width = lvwUser.Width - (lvwUser.Columns[0].Width + lvwUser.Columns[1].Width) - 5;
						break;
					default:
						// An unknown tag leaves no plug-in code selected but still applies the
						// generic Status headers.
						Config.g_Pluggin = "";
						lvwPC.Columns[0].Text = "Computer";
						lvwPC.Columns[1].Text = "Client Version";
						lvwPC.Columns[2].Text = "IP Address";
						lvwPC.Columns[3].Text = "Status";
						lvwPC.Columns[0].Width = 150;
						lvwPC.Columns[1].Width = 100;
						lvwPC.Columns[2].Width = 150;
						lvwPC.Columns[3].Width = lvwPC.Width - (lvwPC.Columns[0].Width + lvwPC.Columns[1].Width + lvwPC.Columns[2].Width) - 5;
						lvwUser.Columns[0].Text = "User";
						lvwUser.Columns[1].Text = "Computer";
						lvwUser.Columns[2].Text = "Status";
						lvwUser.Columns[0].Width = 150;
						lvwUser.Columns[1].Width = 150;
						lvwUser.Columns[2].Width = lvwUser.Width - (lvwUser.Columns[0].Width + lvwUser.Columns[1].Width) - 5;
						break;
				}
			}
			catch (Exception objError)
			{
				// Errors are only logged, and any columns set before the exception keep their new
				// text and widths.
				clsLogToFile.WriteFile(Convert.ToString(Marshal.GetHRForException(objError)) + @": " + objError.Message + System.Environment.NewLine + objError.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}
		 
		}
		/// <summary>
		/// This method is static, so it reaches the form only through Config.g_frmMain. Messages
		/// "1" to "4" each select one solution flag, and anything else clears all four. The panel
		/// tagged with the message is then toggled: a collapsed panel is expanded and its toolbar
		/// shown, while an expanded one has its toolbar hidden and its headers reset. Finally the
		/// status bar and both trees are rebuilt for the selected solution.
		/// </summary>
		public static void SendMessageLic(string strMessage)
		{
			// Holds the solution index that is handed to StatusbarDetails and to both tree
			// loaders; the flag checks below work it out.
			int intBegin = 0;
            try
            {

                // Each case clears the other three flags, so the later checks see at most one flag
                // set.
                switch (strMessage)
                {
                    case "1":
                        Config.intBC = 1;
                        Config.intBR = 0;
                        Config.intAP = 0;
                        Config.intPM = 0;
                        break;
                    case "2":
                        Config.intBC = 0;
                        Config.intBR = 1;
                        Config.intAP = 0;
                        Config.intPM = 0;
                        break;
                    case "3":
                        Config.intBC = 0;
                        Config.intBR = 0;
                        Config.intAP = 1;
                        Config.intPM = 0;
                        break;
                    case "4":
                        Config.intBC = 0;
                        Config.intBR = 0;
                        Config.intAP = 0;
                        Config.intPM = 1;
                        break;
                    default:
                        Config.intBC = 0;
                        Config.intBR = 0;
                        Config.intAP = 0;
                        Config.intPM = 0;
                        break;
                }

                // The foreach casts every child of flpMainPanel to FlowLayoutPanel, so each child
                // must be one, or the cast throws and the catch logs it. Only the panel whose
                // string Tag equals the message is changed.
                foreach (FlowLayoutPanel flpMaster in Config.g_frmMain.flpMainPanel.Controls)
                {
                    if ((string)flpMaster.Tag == strMessage)
                    {
                        // A height under 40 counts as the collapsed state. Turning on AutoSize
                        // lets the panel grow to fit its contents.
                        if (flpMaster.Height < 40)
                        {
                            // Lays the panel out top-down and sets the nested PictureBox to image
                            // 12 of ImgList. That picture is reached as
                            // Controls[0].Controls[0].Controls[2], so the panel must keep exactly
                            // that nesting.
                            flpMaster.AutoSize = true;
                            flpMaster.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
                            ((PictureBox)(flpMaster.Controls[0].Controls[0].Controls[2])).Image = Config.g_frmMain.ImgList.Images[12];
                            flpMaster.WrapContents = true;
                            // The panel's Tag is parsed back into a number here, so panel tags
                            // must be numeric strings.
                            SetFlowPanelLic(Convert.ToInt32(flpMaster.Tag));
                            // Shows only the toolbar whose Tag matches the message and hides the
                            // other solution toolbars. The toolbar tagged "5" keeps its visibility
                            // whichever solution is chosen.
                            foreach (ToolStrip flpBottom in Config.g_frmMain.flpToolStripPanel.Controls)
                            {
                                if ((string)flpBottom.Tag != "5")
                                {
                                    if ((string)flpBottom.Tag == strMessage)
                                    {
                                        flpBottom.Visible = true;
                                    }
                                    else
                                    {
                                        flpBottom.Visible = false;
                                    }
                                }
                            }

                            // Processes pending window messages so the expanded panel is painted
                            // before the rebuild below.
                            Application.DoEvents();
                        }
                        else
                        {
                            // For a panel that is already expanded, only its own toolbar is
                            // hidden; all other toolbars are left as they are.
                            foreach (ToolStrip flpBottom in Config.g_frmMain.flpToolStripPanel.Controls)
                            {
                                if ((string)flpBottom.Tag != "5")
                                {
                                    if ((string)flpBottom.Tag == strMessage)
                                    {
                                        flpBottom.Visible = false;
                                    }
                                }
                            }


                            // The headers go back to the generic Status layout used by the default
                            // case of setListSolutionView, with the last column filling the
                            // remaining width.
                            Config.g_frmMain.lvwPC.Columns[0].Text = "Computer";
                            Config.g_frmMain.lvwPC.Columns[1].Text = "Client Version";
                            Config.g_frmMain.lvwPC.Columns[2].Text = "IP Address";
                            Config.g_frmMain.lvwPC.Columns[3].Text = "Status";
                            Config.g_frmMain.lvwPC.Columns[0].Width = 150;
                            Config.g_frmMain.lvwPC.Columns[1].Width = 100;
                            Config.g_frmMain.lvwPC.Columns[2].Width = 150;
                            Config.g_frmMain.lvwPC.Columns[3].Width = Config.g_frmMain.lvwPC.Width - (Config.g_frmMain.lvwPC.Columns[0].Width + Config.g_frmMain.lvwPC.Columns[1].Width + Config.g_frmMain.lvwPC.Columns[2].Width) - 5;
                            Config.g_frmMain.lvwUser.Columns[0].Text = "User";
                            Config.g_frmMain.lvwUser.Columns[1].Text = "Computer";
                            Config.g_frmMain.lvwUser.Columns[2].Text = "Status";
                            Config.g_frmMain.lvwUser.Columns[0].Width = 150;
                            Config.g_frmMain.lvwUser.Columns[1].Width = 150;
                            Config.g_frmMain.lvwUser.Columns[2].Width = Config.g_frmMain.lvwUser.Width - (Config.g_frmMain.lvwUser.Columns[0].Width + Config.g_frmMain.lvwUser.Columns[1].Width) - 5;

                            // This only runs for message "1", because only that case sets intBC.
                            // It passes the active tab's index to ClearListViewColumn.
                            if (Config.intBC == 1)
                            {
                                ClearListViewColumn(Config.g_frmMain.tabCW.SelectedIndex);
                            }

                            Application.DoEvents();
                        }
                    }
                }

                Application.DoEvents();
                // Maps the one set flag to a solution index: AP gives 0, BC 1, BR 2 and PM 3. So
                // message "1" yields 1, "2" yields 2, "3" yields 0 and "4" yields 3. Because the
                // switch sets at most one flag, these checks never overwrite each other.
                if (Config.intAP == 1)
                {
                    intBegin = 0;
                }

                if (Config.intBC == 1)
                {
                    intBegin = 1;
                }

                if (Config.intBR == 1)
                {
                    intBegin = 2;
                }

                if (Config.intPM == 1)
                {
                    intBegin = 3;
                }

                // When no flag is set, as for an unrecognised message, the index becomes -1.
                if (Config.intAP == 0 && Config.intBC == 0 && Config.intBR == 0 && Config.intPM == 0)
                {
                    intBegin = -1;
                }

                StatusbarDetails(intBegin);
                Application.DoEvents();

                // Both trees and both lists are emptied before loading, so nodes from the new
                // solution are not mixed with the previous ones.
                Config.g_frmMain.trePC.Nodes.Clear();
                Config.g_frmMain.treUser.Nodes.Clear();

                Config.g_frmMain.lvwPC.Items.Clear();
                Config.g_frmMain.lvwUser.Items.Clear();

                // Both tree loaders get the same solution index. The third argument is 0 for the
                // PC tree and 1 for the user tree.
                objNode.getTreeDetails(ref Config.g_frmMain.trePC, true, 0, intBegin);
                objNode.getTreeDetailsUser(ref Config.g_frmMain.treUser, true, 1, intBegin);

                // Selects the top node of the tree that belongs to the active tab: tab 0 uses the
                // PC tree, and any other tab uses the user tree.
                if (Config.g_frmMain.tabCW.SelectedIndex == 0)
                {
                    Config.g_frmMain.trePC.SelectedNode = Config.g_frmMain.trePC.TopNode;
                }
                else
                {
                    Config.g_frmMain.treUser.SelectedNode = Config.g_frmMain.treUser.TopNode;
                }

            }
            catch (Exception objError)
            {
                clsLogToFile.WriteFile(Convert.ToString(Marshal.GetHRForException(objError)) + @": " + objError.Message + System.Environment.NewLine + objError.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
		} 
		public bool LoadAllAddins(bool bLoadAllAddins)
		{
			// The plug-ins get the console's culture before they are joined: their screens format
			// dates and times by it.
			if (bLoadAllAddins)
			{
				m_PluginManager.SendLocalCultureInfoToPlugins(Config.g_cLOCALCULTURE);
			}
			// The && short-circuits, so assembly information is read only when the flag is true,
			// after the culture has been sent. The result is false if either side is false.
			return (bLoadAllAddins) && (LoadAddAddinAssemblyInfo());
		}
		/// <summary>
		/// Reads add-in assembly information from the folder named by PF_ADDIN_FOLDER_NAME, using
		/// the shared plug-in manager.
		/// </summary>
		public bool LoadAddAddinAssemblyInfo()
		{
			return m_PluginManager.LoadAddAddinAssemblyInfo(PF_ADDIN_FOLDER_NAME);
		}

		/// <summary>
		/// Stores the plug-in load result in m_bLoadAllAddins and returns it, so the field and the
		/// return value agree. If loading throws, the field keeps its earlier value and that value
		/// is returned.
		/// </summary>
		internal bool CheckAddinSettings()
		{
			try
			{
				if (LoadAddinApplications() == true)
				{
					m_bLoadAllAddins = true;
				}
				else
				{
					m_bLoadAllAddins = false;
				}
			}
			catch (Exception objError)
			{
				clsLogToFile.WriteFile(Convert.ToString(Marshal.GetHRForException(objError)) + @": " + objError.Message + System.Environment.NewLine + objError.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}
			return m_bLoadAllAddins; 
		}

		/// <summary>
		/// Thin wrapper over the plug-in manager's LoadPlugins; its result decides m_bLoadAllAddins
		/// in CheckAddinSettings.
		/// </summary>
		private bool LoadAddinApplications()
		{
			return m_PluginManager.LoadPlugins();
		}


		/// <summary>
		/// Exit menu handler: asks the application to close its forms and end the message loop.
		/// </summary>
		private void menuItemExit_Click(object sender, System.EventArgs e)
		{
			try
			{
				Application.Exit();

			}
			catch (Exception objError)
			{
				clsLogToFile.WriteFile(Convert.ToString(Marshal.GetHRForException(objError)) + @": " + objError.Message + System.Environment.NewLine + objError.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}
		}

		/// <summary>
		/// Restores the layout saved under the console's key in HKLM. The window, tab, panel and
		/// solution are applied only when X, Y, state, Height and Width all exist; Mode, Panel and
		/// Plugin are optional. Returns true once that block finishes. It returns false if the key
		/// or any of the five values is missing, or if an exception stops the block first. SetMenu
		/// runs whenever the key exists.
		/// </summary>
		public bool ApplyRegistrySettings()
		{
			string strToolX = "";
			string strToolY = "";
			string strToolHeight = "";
			string strToolWidth = "";
			string strToolState = "";
			string strMode = "";
			string strPanel = "";
			string strSolution = "";

			bool blnLoadSolution = false;
			clsRegistration objReg = null;
			RegistryKey objRegKey = null;


			try
			{
				objReg = new clsRegistration();
				//For Window 64 System
                if (General.Is64Bit())
                {
                    // On 64-bit systems the key is read from the Wow6432Node branch, where HKLM
                    // software keys for 32-bit programs are kept.
                    objRegKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Wow6432Node\\BelreRix\\cwConsole");
                }
                else
                {
                    objRegKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\BelreRix\\cwConsole");
                }


				// When the key is missing, every step is skipped, including SetMenu, and the
				// method returns false.
				if (objRegKey != null)
				{
					// Registry value names are not case-sensitive, so "state" here and "State"
					// below read the same value.
					if ((objRegKey.GetValue("X") != null) && (objRegKey.GetValue("Y") != null) && (objRegKey.GetValue("state") != null) && (objRegKey.GetValue("Height") != null) && (objRegKey.GetValue("Width") != null))
					{
						strToolX = Convert.ToString(objRegKey.GetValue("X"));
						strToolY = Convert.ToString(objRegKey.GetValue("Y"));
						strToolHeight = Convert.ToString(objRegKey.GetValue("Height"));
						strToolWidth = Convert.ToString(objRegKey.GetValue("Width"));
						strToolState = Convert.ToString(objRegKey.GetValue("State"));
						// Convert.ToString returns an empty string for a missing value, so an
						// absent Mode, Panel or Plugin becomes "" and its step below is skipped.
						strMode = Convert.ToString(objRegKey.GetValue("Mode"));

						strPanel = Convert.ToString(objRegKey.GetValue("Panel"));

						strSolution = Convert.ToString(objRegKey.GetValue("Plugin"));
 
						// State 0 restores a normal window with the saved outer size and position,
						// each applied only when its value is non-blank. States 1 and 2 both set
						// the default client size at the screen origin and maximize. Any other
						// value leaves the window as it is.
						switch (strToolState)
						{
							case "0":
								WindowState = FormWindowState.Normal;

								if (strToolHeight.Trim() != "")
								{
									this.Height = Convert.ToInt32(strToolHeight);
								}

								if (strToolWidth.Trim() != "")
								{
									this.Width = Convert.ToInt32(strToolWidth);
								}

                                if ((strToolX.Trim() != "") && (strToolY.Trim() != ""))
                                {
                                    // The location is applied only when both coordinates are
                                    // present, so a single blank coordinate keeps the current
                                    // position.
                                    this.DesktopLocation = new System.Drawing.Point(Convert.ToInt32(strToolX), Convert.ToInt32(strToolY));
                                }

								break;
							case "1":
								this.ClientSize = new Size(Convert.ToInt32(Config.ConsoleDefaultSettings.intWidth), Convert.ToInt32(Config.ConsoleDefaultSettings.intHeight));
								DesktopLocation = new System.Drawing.Point(0, 0);
								WindowState = FormWindowState.Maximized;
								break;
							// State 2 is handled exactly like state 1 on this path.
							case "2":
								this.ClientSize = new Size(Convert.ToInt32(Config.ConsoleDefaultSettings.intWidth), Convert.ToInt32(Config.ConsoleDefaultSettings.intHeight));
								DesktopLocation = new System.Drawing.Point(0, 0);
								WindowState = FormWindowState.Maximized;
								break;
			    			default:
		    					break;
						}

						// Mode 0 selects the PC tab. Any other number selects the user tab,
						// focuses the user tree and selects its first node when it has one. A
						// non-numeric Mode makes Convert.ToInt32 throw; the catch then skips every
						// later step and the method returns false.
						if (strMode.Trim() != "")
						{
							if (Convert.ToInt32(strMode) == 0)
							{
								tabCW.SelectedIndex = 0;
							}
							else
							{
								tabCW.SelectedIndex = 1;
								treUser.Focus();
								if (treUser.Nodes.Count > 0)
								{
									treUser.SelectedNode = treUser.Nodes[0];
								}
							}
						}

						// Panel "1" opens the policies panel and places btnMove just left of it.
						// Any other value, including a missing one, collapses the panel and moves
						// the button near the right edge. Both branches record the choice in
						// intStatus and Config.intMovepanel.
						if (strPanel == "1")
						{
							tabPolicies.Width = 233;
							// X is the pnlMain width minus the panel width minus 22: a 900-pixel
							// pnlMain gives 900 - 233 - 22 = 645. Y centres the button on lvwPC
							// using integer division: a 400-pixel list gives (400 - 22) / 2 = 189.
							btnMove.Location = new Point(this.pnlMain.Width - this.tabPolicies.Width - 22, Convert.ToInt16((this.lvwPC.Height - 22) / 2));
							btnMove.Image = Resources.close10;
							intStatus = 1;
							tabPolicies.TabPages[0].Text = "Products";
							tabPolicies.BringToFront();
						
							tabCW.Refresh();
							Config.intMovepanel = 1;
						}
						else
						{
							tabPolicies.Width = 0;
							// When collapsed, the button sits 32 pixels from pnlMain's right edge:
							// 900 - 32 = 868 for a 900-pixel panel.
							btnMove.Location = new Point(this.pnlMain.Width - 32, Convert.ToInt16((this.lvwPC.Height - 22) / 2));
							btnMove.Image = Resources.open10;
							intStatus = 0;
							tabPolicies.TabPages[0].Text = "";
							btnMove.Image = Resources.open10;
							Config.intMovepanel = 0;
						}

						// A stored plug-in whose index getSolutionIndex knows, but whose
						// registration check returns 0, is replaced by "0". That matches no case
						// below, so no solution opens. A blank or unknown plug-in is left as it
						// is, and only values "1" to "4" open anything.
						if ((strSolution.Trim() != "") && (getSolutionIndex(Convert.ToInt32(strSolution)) != -1))
						{
							if (objReg.RegistrationCheck(getSolutionIndex(Convert.ToInt32(strSolution))) == 0)
							{
								strSolution = "0";
							}
						}

						// A solution opens only if CheckSolutionVersion accepts its number;
						// SendMessage then receives the same number as a string.
						switch (strSolution)
						{
							case "1":
								if (CheckSolutionVersion(1))
								{
									SendMessage("1");
								}
								break;
							case "2":
								if (CheckSolutionVersion(2))
								{
									SendMessage("2");
								}

								break;
							case "3":
								if (CheckSolutionVersion(3))
								{
									SendMessage("3");
								}

								break;
							case "4":
								if (CheckSolutionVersion(4))
								{
									SendMessage("4");
								}
								break;
							default:
								break;
						}

						// This is set even when no solution opened, so the result means the stored
						// layout was applied.
						blnLoadSolution = true;

					}


					// strMode is filled only inside the block above, so this step acts only when
					// that block ran. It then selects the same tab again after the solution was
					// opened.
					if (strMode.Trim() != "")
					{
						if (Convert.ToInt32(strMode) == 0)
						{
							tabCW.SelectedIndex = 0;
						}
						else
						{
							tabCW.SelectedIndex = 1;
							treUser.Focus();
							if (treUser.Nodes.Count > 0)
							{
								treUser.SelectedNode = treUser.Nodes[0];
							}
						}
					}

					// DisableMenuitems receives the image index of the selected node on the active
					// tab. When that tree has no selected node, nothing is passed.
					SetMenu();
					if (tabCW.SelectedIndex == 0)
					{
						if (trePC.SelectedNode != null)
						{
							DisableMenuitems(trePC.SelectedNode.ImageIndex);
						}
					}
					else if (tabCW.SelectedIndex == 1)
					{
						if (treUser.SelectedNode != null)
						{
							DisableMenuitems(treUser.SelectedNode.ImageIndex);
						}
					}

				}

			}
			catch (Exception objError)
			{
				// Errors are logged, and the result keeps the value it had when the exception
				// occurred.
				clsLogToFile.WriteFile(Convert.ToString(Marshal.GetHRForException(objError)) + @": " + objError.Message + System.Environment.NewLine + objError.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}
			finally
			{
				objRegKey = null;
				objReg = null;
			}
			return blnLoadSolution;
		}

		/// <summary>
		/// Applies the same registry layout for the BC solution. The mode comes from intMode
		/// instead of the registry, and the solution is fixed to "1" with no registration check.
		/// The key and the same five values must exist; returns true when the layout and solution
		/// steps finish.
		/// </summary>
		public bool ApplyBCRegistrySettings(int intMode)
		{
            string strToolX = "";
            string strToolY = "";
            string strToolHeight = "";
            string strToolWidth = "";
            string strToolState = "";
            string strMode = "";
            string strPanel = "";
            string strSolution = "";
            bool blnLoadSolution = false;
            RegistryKey objRegKey = null;
            try
            {
                //For Window 64 System
                if (General.Is64Bit())
                {
                    objRegKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Wow6432Node\\BelreRix\\cwConsole");
                }
                else
                {
                    objRegKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\BelreRix\\cwConsole");
                }
				

                if (objRegKey != null && objRegKey.GetValue("X") != null && objRegKey.GetValue("Y") != null && objRegKey.GetValue("state") != null && objRegKey.GetValue("Height") != null && objRegKey.GetValue("Width") != null)
                {
                    strToolX = Convert.ToString(objRegKey.GetValue("X"));
                    strToolY = Convert.ToString(objRegKey.GetValue("Y"));
                    strToolHeight = Convert.ToString(objRegKey.GetValue("Height"));
                    strToolWidth = Convert.ToString(objRegKey.GetValue("Width"));
                    strToolState = Convert.ToString(objRegKey.GetValue("State"));
                    // The mode comes from the argument: 0 selects the PC tab and any other value
                    // selects the user tab. The user tree's focus and selection are left alone.
                    strMode = Convert.ToString(intMode);
                    strPanel = Convert.ToString(objRegKey.GetValue("Panel"));
                    // The solution is always "1", so only the first case of the switch below can
                    // run.
                    strSolution = Convert.ToString(1);

                    // Here state 0 applies the saved client size and position without blank
                    // checks, and state 2 restores them and then minimizes. A blank size or
                    // coordinate makes Convert.ToInt32 throw; the error is logged and the result
                    // stays false.
                    switch (strToolState)
                    {
                        case "0":
                            WindowState = FormWindowState.Normal;
                            this.ClientSize = new System.Drawing.Size(Convert.ToInt32(strToolWidth), Convert.ToInt32(strToolHeight));
                            DesktopLocation = new System.Drawing.Point(Convert.ToInt32(strToolX), Convert.ToInt32(strToolY));
                            break;
                        case "1":
                            this.ClientSize = new Size(Convert.ToInt32(Config.ConsoleDefaultSettings.intWidth), Convert.ToInt32(Config.ConsoleDefaultSettings.intHeight));
                            DesktopLocation = new System.Drawing.Point(0, 0);
                            WindowState = FormWindowState.Maximized;
                            break;
                        case "2":
                            DesktopLocation = new System.Drawing.Point(Convert.ToInt32(strToolX), Convert.ToInt32(strToolY));
                            this.ClientSize = new Size(Convert.ToInt32(strToolWidth), Convert.ToInt32(strToolHeight));
                            WindowState = FormWindowState.Minimized;
                            break;
                        default:
                            break;
                    }

                    if (Convert.ToInt32(strMode) == 0)
                    {
                        tabCW.SelectedIndex = 0;
                    }
                    else
                    {
                        tabCW.SelectedIndex = 1;
                       
                    }

                    if (strPanel == "1")
                    {
                        tabPolicies.Width = 233;
                        btnMove.Location = new Point(this.pnlMain.Width - this.tabPolicies.Width - 22, Convert.ToInt16((this.lvwPC.Height - 22) / 2));
                        btnMove.Image = Resources.close10;
                        intStatus = 1;
                        tabPolicies.TabPages[0].Text = "Products";
                        tabPolicies.BringToFront();

                        tabCW.Refresh();
                        Config.intMovepanel = 1;
                    }
                    else
                    {
                        tabPolicies.Width = 0;
                        btnMove.Location = new Point(this.pnlMain.Width - 32, Convert.ToInt16((this.lvwPC.Height - 22) / 2));
                        btnMove.Image = Resources.open10;
                        intStatus = 0;
                        tabPolicies.TabPages[0].Text = "";
                        btnMove.Image = Resources.open10;
                        Config.intMovepanel = 0;
                    }

                    switch (strSolution)
                    {
                        case "1":
                            if (CheckSolutionVersion(1))
                            {
                                SendMessage("1");
                            }
                            break;
                        case "2":
                            if (CheckSolutionVersion(2))
                            {
                                SendMessage("2");
                            }

                            break;
                        case "3":
                            if (CheckSolutionVersion(3))
                            {
                                SendMessage("3");
                            }

                            break;
                        case "4":
                            if (CheckSolutionVersion(4))
                            {
                                SendMessage("4");
                            }
                            break;
                        default:
                            break;
                    }

                    blnLoadSolution = true;
                }


            }
            catch (Exception objError)
            {
                clsLogToFile.WriteFile(Convert.ToString(Marshal.GetHRForException(objError)) + @": " + objError.Message + System.Environment.NewLine + objError.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                objRegKey = null;
            }
            return blnLoadSolution;
		}

        /// <summary>
        /// Applies the built-in defaults from Config.ConsoleDefaultSettings. Window state 0 uses
        /// the default position and size in a normal window, 1 maximizes at the origin, and 2
        /// places and sizes the window and then minimizes it. Only the panel width is set here, so
        /// btnMove, intStatus and Config.intMovepanel are unchanged. The default plug-in is opened
        /// without a registration check.
        /// </summary>
        private  void DefaultSettings()
        {
            try
            {
                switch (Config.ConsoleDefaultSettings.intWindowState)
                {
                    case 0:
                        DesktopLocation = new System.Drawing.Point(Convert.ToInt32(Config.ConsoleDefaultSettings.intX), Convert.ToInt32(Config.ConsoleDefaultSettings.intY));
                        this.ClientSize = new System.Drawing.Size(Convert.ToInt32(Config.ConsoleDefaultSettings.intWidth), Convert.ToInt32(Config.ConsoleDefaultSettings.intHeight));
                        WindowState = FormWindowState.Normal;
                        break;
                    case 1:
                        this.ClientSize = new Size(Convert.ToInt32(Config.ConsoleDefaultSettings.intWidth), Convert.ToInt32(Config.ConsoleDefaultSettings.intHeight));
                        DesktopLocation = new System.Drawing.Point(0, 0);
                        WindowState = FormWindowState.Maximized;
                        break;
                    case 2:
                        DesktopLocation = new System.Drawing.Point(Convert.ToInt32(Config.ConsoleDefaultSettings.intX), Convert.ToInt32(Config.ConsoleDefaultSettings.intY));
                        this.ClientSize = new System.Drawing.Size(Convert.ToInt32(Config.ConsoleDefaultSettings.intWidth), Convert.ToInt32(Config.ConsoleDefaultSettings.intHeight));
                        WindowState = FormWindowState.Minimized;
                        break;
                    default:
                        break;
                }

                // A PC/user mode of 0 selects the PC tab; any other value selects the user tab.
                if (Convert.ToInt32(Config.ConsoleDefaultSettings.intPCUserMode) == 0)
                {
                    tabCW.SelectedIndex = 0;
                }
                else
                {
                    tabCW.SelectedIndex = 1;
                   
                }

                if (Convert.ToInt32(Config.ConsoleDefaultSettings.intPanel) == 1)
                {
                    tabPolicies.Width = 233;
                }
                else
                {
                    tabPolicies.Width = 0;
                }


                // A default plug-in of 1 to 4 opens that solution if CheckSolutionVersion accepts
                // it; any other value opens nothing.
                switch (Config.ConsoleDefaultSettings.intPlugin)
                {
                    case 1:
                        if (CheckSolutionVersion(1))
                        {
                            SendMessage("1");
                        }
                        break;
                    case 2:
                        if (CheckSolutionVersion(2))
                        {
                            SendMessage("2");
                        }

                        break;
                    case 3:
                        if (CheckSolutionVersion(3))
                        {
                            SendMessage("3");
                        }

                        break;
                    case 4:
                        if (CheckSolutionVersion(4))
                        {
                            SendMessage("4");
                        }
                        break;
                    default:
                        break;
                }

            }
            catch (Exception objError)
            {
                clsLogToFile.WriteFile(Convert.ToString(Marshal.GetHRForException(objError)) + @": " + objError.Message + System.Environment.NewLine + objError.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        

        /// <summary>
        /// Restores the layout from the settings table stored for the current operator ID. Rows are
        /// applied in order, so when several rows qualify the last one decides the final layout,
        /// and each of them may open a solution. Returns true once any row has been applied in
        /// full. It returns false when the table is null, has no qualifying row, or an exception
        /// comes first.
        /// </summary>
        private bool ApplyOperatorSettings()
        {
            DataTable objTable = new DataTable();
            operations objOps = null;
            clsRegistration objReg = null;

            string strToolX = "";
            string strToolY = "";
            string strToolWidth = "";
            string strToolHeight = "";
            string strMode = "";
            string strPanel = "";
            string strSolution = "";
            string strSolutionState = "";
            bool blnLoadSolution = false;

            try
            {
                objOps = new operations();
                
                objReg = new clsRegistration();
                objTable = objOps.GetOperatorSettings(OperatorConfig.MainOperations.g_intOperatorID);

                if (objTable != null)
                {
                    for (int i = 0; i < objTable.Rows.Count; i++)
                    {
                        // ToString turns a database null into an empty string, so a missing column
                        // value becomes "" and fails the check below.
                        strToolHeight = Convert.ToString(objTable.Rows[i]["HEIGHT"].ToString());
                        strToolWidth = Convert.ToString(objTable.Rows[i]["WIDTH"].ToString());
                        strToolX = Convert.ToString(objTable.Rows[i]["X"].ToString());
                        strToolY = Convert.ToString(objTable.Rows[i]["Y"].ToString());
                        strMode = Convert.ToString(objTable.Rows[i]["MODE"].ToString());
                        strPanel = Convert.ToString(objTable.Rows[i]["PANEL"].ToString());
                        strSolution = Convert.ToString(objTable.Rows[i]["SOLUTION"].ToString());
                        strSolutionState = Convert.ToString(objTable.Rows[i]["WINDOW_STATE"].ToString());

                        // Only X, Y, window state, height and width must be non-empty here. MODE
                        // and SOLUTION must still hold numbers, because Convert.ToInt32 throws on
                        // an empty string and the catch then ends the whole loop.
                        if ((strToolX != "") && (strToolY != "") && (strSolutionState != "") && (strToolHeight != "") && (strToolWidth != ""))
                        {
                            // State 0 moves the window first, then sets its outer height and width
                            // and shows it normally. States 1 and 2 both maximize with the default
                            // client size at the origin.
                            switch (strSolutionState)
                            {
                                case "0":
                                    DesktopLocation = new System.Drawing.Point(Convert.ToInt32(strToolX), Convert.ToInt32(strToolY));
                                    this.Height = Convert.ToInt32(strToolHeight);
                                    this.Width = Convert.ToInt32(strToolWidth);
                                    WindowState = FormWindowState.Normal;
                                    break;
                                case "1":
                                    this.ClientSize = new Size(Convert.ToInt32(Config.ConsoleDefaultSettings.intWidth), Convert.ToInt32(Config.ConsoleDefaultSettings.intHeight));
                                    DesktopLocation = new System.Drawing.Point(0, 0);
                                    WindowState = FormWindowState.Maximized;
                                    break;
                                case "2":
                                    this.ClientSize = new Size(Convert.ToInt32(Config.ConsoleDefaultSettings.intWidth), Convert.ToInt32(Config.ConsoleDefaultSettings.intHeight));
                                    DesktopLocation = new System.Drawing.Point(0, 0);
                                    WindowState = FormWindowState.Maximized;
                                    break;
                                default:
                                    break;
                            }

                            // Mode 0 selects the PC tab, and any other number selects the user
                            // tab.
                            tabCW.SelectedIndex = Convert.ToInt32(strMode) == 0 ? 0 : 1;

                            if (strPanel == "1")
                            {
                                tabPolicies.Width = 233;
                                btnMove.Location = new Point(this.pnlMain.Width - this.tabPolicies.Width - 22, Convert.ToInt16((this.lvwPC.Height - 22) / 2));
                                btnMove.Image = Resources.close10;
                                intStatus = 1;
                                tabPolicies.TabPages[0].Text = "Products";
                                tabPolicies.BringToFront();
                                tabCW.Refresh();
                                Config.intMovepanel = 1;
                            }
                            else
                            {
                                tabPolicies.Width = 0;
                                btnMove.Location = new Point(this.pnlMain.Width - 32, Convert.ToInt16((this.lvwPC.Height - 22) / 2));
                                btnMove.Image = Resources.open10;
                                intStatus = 0;
                                tabPolicies.TabPages[0].Text = "";
                                btnMove.Image = Resources.open10;
                                Config.intMovepanel = 0;
                            }

                            // The registration check runs only when getSolutionIndex knows the
                            // solution. A check result of 0 turns the solution into "0", which
                            // opens nothing.
                            if ((getSolutionIndex(Convert.ToInt32(strSolution)) != -1) && (objReg.RegistrationCheck(getSolutionIndex(Convert.ToInt32(strSolution))) == 0))
                            {
                                strSolution = "0";
                            }

                            switch (strSolution)
                            {
                                case "1":
                                    if (CheckSolutionVersion(1))
                                    {
                                        SendMessage("1");
                                    }
                                    break;
                                case "2":
                                    if (CheckSolutionVersion(2))
                                    {
                                        SendMessage("2");
                                    }

                                    break;
                                case "3":
                                    if (CheckSolutionVersion(3))
                                    {
                                        SendMessage("3");
                                    }

                                    break;
                                case "4":
                                    if (CheckSolutionVersion(4))
                                    {
                                        SendMessage("4");
                                    }
                                    break;
                                default:
                                    break;
                            }

                            // Marks that at least one row was applied; later rows can still change
                            // the layout.
                            blnLoadSolution = true;
                        }
                    }

                }
            }
            catch (Exception objError)
            {
                clsLogToFile.WriteFile(Convert.ToString(Marshal.GetHRForException(objError)) + @": " + objError.Message + System.Environment.NewLine + objError.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                objOps = null;
                objReg = null;
            }
            return blnLoadSolution;
        }
	}
}
