/*
 * Dialog that shows and changes the internet ON/OFF timer for the group or system selected in the
 * console, read from BCAddin's static selection fields. On Load the target group and system ids
 * are resolved, and CurrentTimerStat reads the stored timer through m_objTimer.getTimer to set the
 * radio buttons and the time picker. Any change to those controls enables Apply. Apply checks the
 * time, saves it with updateTimer, sends schedule data to the console, logs it and disables Apply
 * again. The Enabled state of the Apply button is the unsaved-changes flag that btnOK_Click and
 * FormClosing read.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;





namespace VeldeRel
{
	/// <summary> 
	/// Internet Timer
	/// </summary>

	public class frmTimer : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.GroupBox GroupBoxLabel;
		private System.Windows.Forms.GroupBox GBTimer;
		/// <summary>
		/// Data access object used by CurrentTimerStat (getTimer) and btnApply_Click (updateTimer).
		/// </summary>
		private timer m_objTimer = new timer();
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnApply;
		private System.Windows.Forms.Label lblTimer;
		private System.Windows.Forms.RadioButton rboOFF;
		private System.Windows.Forms.RadioButton rboON;
		private System.Windows.Forms.Label lblFormat;
		private System.Windows.Forms.DateTimePicker DTPTimer;
        internal System.Windows.Forms.Label lblTimer2;
        private System.Windows.Forms.PictureBox PBTimer;
        public System.Windows.Forms.TextBox txtSystemName;
        public System.Windows.Forms.TextBox txtGroupName;
        public System.Windows.Forms.Label lblSys;
        private System.Windows.Forms.Label lblGroupVal;
        internal System.Windows.Forms.Label label1;

		/// <summary>
		/// Group id the timer is saved for: for a system node (image index 3 or 4) it is the parent
		/// id, otherwise the selected group's own id.
		/// </summary>
		public int m_intTimerGroup;
		/// <summary>
		/// System id for a single-target apply; Load sets it to 0 when a group is selected.
		/// </summary>
		public int m_intTimerSystem;
		/// <summary>
		/// Microsoft.VisualBasic.Collection is 1-based. When it holds more than one ListViewItem,
		/// Apply saves the timer for each item's Tag id instead of m_intTimerSystem; with zero or
		/// one item it is ignored.
		/// </summary>
		public Microsoft.VisualBasic.Collection m_computerCollection = new Microsoft.VisualBasic.Collection();


		public frmTimer()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();			
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTimer));
			this.GroupBoxLabel = new System.Windows.Forms.GroupBox();
			this.txtSystemName = new System.Windows.Forms.TextBox();
			this.txtGroupName = new System.Windows.Forms.TextBox();
			this.lblSys = new System.Windows.Forms.Label();
			this.lblGroupVal = new System.Windows.Forms.Label();
			this.GBTimer = new System.Windows.Forms.GroupBox();
			this.lblFormat = new System.Windows.Forms.Label();
			this.DTPTimer = new System.Windows.Forms.DateTimePicker();
			this.lblTimer = new System.Windows.Forms.Label();
			this.rboOFF = new System.Windows.Forms.RadioButton();
			this.rboON = new System.Windows.Forms.RadioButton();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnApply = new System.Windows.Forms.Button();
			this.lblTimer2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.PBTimer = new System.Windows.Forms.PictureBox();
			this.GroupBoxLabel.SuspendLayout();
			this.GBTimer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.PBTimer)).BeginInit();
			this.SuspendLayout();
			// 
			// GroupBoxLabel
			// 
			this.GroupBoxLabel.BackColor = System.Drawing.Color.White;
			this.GroupBoxLabel.Controls.Add(this.txtSystemName);
			this.GroupBoxLabel.Controls.Add(this.txtGroupName);
			this.GroupBoxLabel.Controls.Add(this.lblSys);
			this.GroupBoxLabel.Controls.Add(this.lblGroupVal);
			this.GroupBoxLabel.Location = new System.Drawing.Point(7, 41);
			this.GroupBoxLabel.Name = "GroupBoxLabel";
			this.GroupBoxLabel.Size = new System.Drawing.Size(336, 36);
			this.GroupBoxLabel.TabIndex = 8;
			this.GroupBoxLabel.TabStop = false;
			// 
			// txtSystemName
			// 
			this.txtSystemName.BackColor = System.Drawing.Color.White;
			this.txtSystemName.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtSystemName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtSystemName.ForeColor = System.Drawing.Color.Crimson;
			this.txtSystemName.Location = new System.Drawing.Point(224, 14);
			this.txtSystemName.MaxLength = 30;
			this.txtSystemName.Name = "txtSystemName";
			this.txtSystemName.ReadOnly = true;
			this.txtSystemName.Size = new System.Drawing.Size(103, 14);
			this.txtSystemName.TabIndex = 10;
			this.txtSystemName.TabStop = false;
			this.txtSystemName.Visible = false;
			// 
			// txtGroupName
			// 
			this.txtGroupName.BackColor = System.Drawing.Color.White;
			this.txtGroupName.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtGroupName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtGroupName.ForeColor = System.Drawing.Color.Crimson;
			this.txtGroupName.Location = new System.Drawing.Point(48, 14);
			this.txtGroupName.MaxLength = 30;
			this.txtGroupName.Name = "txtGroupName";
			this.txtGroupName.ReadOnly = true;
			this.txtGroupName.Size = new System.Drawing.Size(100, 14);
			this.txtGroupName.TabIndex = 9;
			this.txtGroupName.TabStop = false;
			// 
			// lblSys
			// 
			this.lblSys.AutoSize = true;
			this.lblSys.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblSys.ForeColor = System.Drawing.SystemColors.Highlight;
			this.lblSys.Location = new System.Drawing.Point(177, 14);
			this.lblSys.Name = "lblSys";
			this.lblSys.Size = new System.Drawing.Size(46, 13);
			this.lblSys.TabIndex = 16;
			this.lblSys.Text = "System:";
			this.lblSys.Visible = false;
			// 
			// lblGroupVal
			// 
			this.lblGroupVal.AutoSize = true;
			this.lblGroupVal.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblGroupVal.ForeColor = System.Drawing.SystemColors.Highlight;
			this.lblGroupVal.Location = new System.Drawing.Point(7, 14);
			this.lblGroupVal.Name = "lblGroupVal";
			this.lblGroupVal.Size = new System.Drawing.Size(40, 13);
			this.lblGroupVal.TabIndex = 15;
			this.lblGroupVal.Text = "Group:";
			// 
			// GBTimer
			// 
			this.GBTimer.BackColor = System.Drawing.Color.White;
			this.GBTimer.Controls.Add(this.lblFormat);
			this.GBTimer.Controls.Add(this.DTPTimer);
			this.GBTimer.Controls.Add(this.lblTimer);
			this.GBTimer.Controls.Add(this.rboOFF);
			this.GBTimer.Controls.Add(this.rboON);
			this.GBTimer.ForeColor = System.Drawing.SystemColors.Highlight;
			this.GBTimer.Location = new System.Drawing.Point(7, 77);
			this.GBTimer.Name = "GBTimer";
			this.GBTimer.Size = new System.Drawing.Size(336, 77);
			this.GBTimer.TabIndex = 0;
			this.GBTimer.TabStop = false;
			this.GBTimer.Text = "Timer";
			// 
			// lblFormat
			// 
			this.lblFormat.AutoSize = true;
			this.lblFormat.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblFormat.ForeColor = System.Drawing.Color.Black;
			this.lblFormat.Location = new System.Drawing.Point(272, 49);
			this.lblFormat.Name = "lblFormat";
			this.lblFormat.Size = new System.Drawing.Size(47, 13);
			this.lblFormat.TabIndex = 13;
			this.lblFormat.Text = "(hh:mm)";
			// 
			// DTPTimer
			// 
			this.DTPTimer.CustomFormat = "HH:mm";
			this.DTPTimer.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.DTPTimer.Location = new System.Drawing.Point(192, 45);
			this.DTPTimer.Name = "DTPTimer";
			this.DTPTimer.ShowUpDown = true;
			this.DTPTimer.Size = new System.Drawing.Size(74, 21);
			this.DTPTimer.TabIndex = 2;
			this.DTPTimer.ValueChanged += new System.EventHandler(this.DTPTimer_ValueChanged);
			// 
			// lblTimer
			// 
			this.lblTimer.AutoSize = true;
			this.lblTimer.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblTimer.ForeColor = System.Drawing.Color.Black;
			this.lblTimer.Location = new System.Drawing.Point(113, 49);
			this.lblTimer.Name = "lblTimer";
			this.lblTimer.Size = new System.Drawing.Size(66, 13);
			this.lblTimer.TabIndex = 11;
			this.lblTimer.Text = "Timer period";
			// 
			// rboOFF
			// 
			this.rboOFF.AutoSize = true;
			this.rboOFF.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.rboOFF.Location = new System.Drawing.Point(10, 47);
			this.rboOFF.Name = "rboOFF";
			this.rboOFF.Size = new System.Drawing.Size(78, 18);
			this.rboOFF.TabIndex = 1;
			this.rboOFF.Text = "OFF timer";
			this.rboOFF.UseVisualStyleBackColor = true;
			this.rboOFF.CheckedChanged += new System.EventHandler(this.rboOFF_CheckedChanged);
			// 
			// rboON
			// 
			this.rboON.AutoSize = true;
			this.rboON.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.rboON.Location = new System.Drawing.Point(10, 18);
			this.rboON.Name = "rboON";
			this.rboON.Size = new System.Drawing.Size(73, 18);
			this.rboON.TabIndex = 0;
			this.rboON.Text = "ON timer";
			this.rboON.UseVisualStyleBackColor = true;
			this.rboON.CheckedChanged += new System.EventHandler(this.rboON_CheckedChanged);
			// 
			// btnOK
			// 
			this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnOK.Location = new System.Drawing.Point(108, 160);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 21);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "&OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnCancel.Location = new System.Drawing.Point(188, 160);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 21);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "&Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnApply
			// 
			this.btnApply.Enabled = false;
			this.btnApply.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnApply.Location = new System.Drawing.Point(268, 160);
			this.btnApply.Name = "btnApply";
			this.btnApply.Size = new System.Drawing.Size(75, 21);
			this.btnApply.TabIndex = 3;
			this.btnApply.Text = "&Apply";
			this.btnApply.UseVisualStyleBackColor = true;
			this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
			// 
			// lblTimer2
			// 
			this.lblTimer2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblTimer2.ForeColor = System.Drawing.SystemColors.Highlight;
			this.lblTimer2.Location = new System.Drawing.Point(45, 26);
			this.lblTimer2.Name = "lblTimer2";
			this.lblTimer2.Size = new System.Drawing.Size(142, 13);
			this.lblTimer2.TabIndex = 42;
			this.lblTimer2.Text = "Timer for internet ON/OFF";
			// 
			// label1
			// 
			this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label1.ForeColor = System.Drawing.Color.Green;
			this.label1.Location = new System.Drawing.Point(44, 5);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(107, 21);
			this.label1.TabIndex = 44;
			this.label1.Text = "Timer";
			// 
			// PBTimer
			// 
			this.PBTimer.Image = global::VeldeRel.Properties.Resources.timer132;
			this.PBTimer.Location = new System.Drawing.Point(8, 7);
			this.PBTimer.Name = "PBTimer";
			this.PBTimer.Size = new System.Drawing.Size(32, 32);
			this.PBTimer.TabIndex = 43;
			this.PBTimer.TabStop = false;
			// 
			// frmTimer
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(349, 185);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.PBTimer);
			this.Controls.Add(this.lblTimer2);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnApply);
			this.Controls.Add(this.GBTimer);
			this.Controls.Add(this.GroupBoxLabel);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmTimer";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Timer";
			this.Load += new System.EventHandler(this.frmTimer_Load);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmTimer_FormClosed);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmTimer_FormClosing);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmTimer_KeyDown);
			this.GroupBoxLabel.ResumeLayout(false);
			this.GroupBoxLabel.PerformLayout();
			this.GBTimer.ResumeLayout(false);
			this.GBTimer.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.PBTimer)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		
		/// <summary>
		/// Loads the current timer status and the selected group/system
		/// </summary>
		private void frmTimer_Load(object sender, System.EventArgs e)
		{
			try
			{				
				// CurrentTimerStat checks the schedule status of this group, so the group is set
				// first; the branches below set it again with the same value.
				m_intTimerGroup = (BCAddin.intConsoleImageIndex == 3 || BCAddin.intConsoleImageIndex == 4) ? BCAddin.intConsoleParentId : BCAddin.intConsoleGroupId;
				CurrentTimerStat();

                // Image index 3 or 4 marks a system node: the parent is shown as the group and the
                // system name fields are revealed.
                if (BCAddin.intConsoleImageIndex == 3 || BCAddin.intConsoleImageIndex == 4)
                {
                    lblSys.Visible = true;
                    txtSystemName.Visible = true;
                    txtGroupName.Text = BCAddin.strConsoleParentName;
                    txtSystemName.Text = BCAddin.strConsoleObjectName;
                    m_intTimerGroup = BCAddin.intConsoleParentId;
                    m_intTimerSystem = BCAddin.intConsoleObjectId;
                }
                else
                {
                    lblSys.Visible = false;
                    txtSystemName.Visible = false;
                    txtSystemName.Text = "";
                    txtGroupName.Text = BCAddin.strConsoleObjectName;
                    m_intTimerGroup = BCAddin.intConsoleGroupId;
                    m_intTimerSystem = 0;
                }
			}
			catch (System.Exception exc)
			{
				//Since both ESC and cancel button are closing the form, error is handling as neat as possible
				if (System.Runtime.InteropServices.Marshal.GetHRForException(exc)== -2147467262)
				{
					// Only this one listed HRESULT closes the form; any other exception during
					// load is dropped and the dialog stays open.
					this.Close();
				}
			}
		}


		/// <summary>
		/// Getting the current timer status and setting to the form ctrls appropriately
		/// </summary>
		
		private void CurrentTimerStat()
		{
			DataTable dataTableTimer = new DataTable();
			int intTimerlevel = 0;
            int intGroupType = 0;
						
			try
			{
                //getting timer for system
                if (BCAddin.intConsoleImageIndex == 3 || BCAddin.intConsoleImageIndex == 4)
                {
                    // For a system node, group type 0 becomes 1 and 1 becomes 2; any other group
                    // type leaves 0, the same value a group uses. btnApply_Click repeats this
                    // mapping, so the two must change together.
                    if (BCAddin.intConsoleGroupType == 0)
                    {
                        intGroupType = 1;
                    }
                    else if (BCAddin.intConsoleGroupType == 1)
                    {
                        intGroupType = 2;
                    }

                    dataTableTimer = m_objTimer.getTimer(BCAddin.intConsoleParentId, BCAddin.intConsoleObjectId, intGroupType);
                }
                else
                {
                    //getting timer for group
                    intGroupType = 0;

                    dataTableTimer = m_objTimer.getTimer(BCAddin.intConsoleObjectId, 0, intGroupType);
                }
				
				if(dataTableTimer != null)
				{
					// Rows are applied in order, so a later row overwrites the picker value and
					// check states set by an earlier one. Enabled is only ever set false here, so
					// disables from different rows add up.
					for(int rowCount = 0;rowCount < dataTableTimer.Rows.Count;rowCount++ )
					{
						//Checking if records has timer or not
						if (!(dataTableTimer.Rows[rowCount]["SCHEDULE_TYPE"] is DBNull))
						{
							// intTimerlevel is not reset per row: a null SCHEDULE_TYPE keeps the
							// previous row's level, and on the first row that is 0, which matches
							// no branch.
							intTimerlevel = Convert.ToInt32(dataTableTimer.Rows[rowCount]["SCHEDULE_TYPE"]);
						}

						// In each branch one radio is checked and the other is disabled. Here
						// INTERNET_ON equal to 1 checks OFF and locks ON; any other value checks
						// ON and locks OFF.
						if (intTimerlevel == 1)
						{
							//Internet ON timer
							if(Convert.ToInt32(dataTableTimer.Rows[rowCount]["INTERNET_ON"]) == 1)
							{
								rboON.Enabled = false;
								rboOFF.Checked = true;
							}
							else
							{
								rboOFF.Enabled = false;
								rboON.Checked = true;
							}
							// MinDate shows as 00:00 in the HH:mm picker, and btnApply_Click
							// rejects 00:00, so a time must be picked before this state can be
							// applied.
							DTPTimer.Value = DTPTimer.MinDate;

							//Disabling the radio buttons if the status in in between schedule changed and the applied timer   
						}
						else if (intTimerlevel == 2)
						{
							//Schedule ON
							DTPTimer.Value = DTPTimer.MinDate;

							schSettings objSchedule = new schSettings();
							// A status of 1 checks OFF and locks ON; any other value checks ON and
							// locks OFF.
							if (objSchedule.checkCurScheduleStatus(this.m_intTimerGroup) == 1)
							{
								rboON.Enabled = false;
								rboOFF.Checked = true;
							}
							else
							{
								rboOFF.Enabled = false;
								rboON.Checked = true;
							}
							objSchedule = null;
						}
						else if (intTimerlevel == 3)
						{
							//OFF timer
							if(Convert.ToInt32(dataTableTimer.Rows[rowCount]["TIMER_TYPE"]) == 0)
							{
								rboOFF.Checked = true;
								rboON.Enabled = false;
							}
							else
							{
								rboOFF.Enabled = false;
								rboON.Checked = true;
							}
							
							// A stored period fills the picker; a null one falls back to MinDate,
							// which shows as 00:00 and is refused by Apply until it is changed.
							if(dataTableTimer.Rows[rowCount]["TIMER_PERIOD"] == System.DBNull.Value)
							{
								DTPTimer.Value = DTPTimer.MinDate;
							}
							else
							{
								DTPTimer.Value = Convert.ToDateTime(dataTableTimer.Rows[rowCount]["TIMER_PERIOD"]);
							}
						}
						else if (intTimerlevel == 5)
						{
							//Disabling ON/OFF timer
							DTPTimer.Value = DTPTimer.MinDate;
						}
					}
				}
				//Setting the apply button property
				btnApply.Enabled = false;
				// The Checked and Value assignments above raise CheckedChanged and ValueChanged,
				// and those handlers enable Apply. Apply is disabled just before this line so that
				// a freshly loaded state does not count as an unsaved change.
				btnOK.Focus();
				
			}
			catch (System.Exception exc)
			{				
				// Errors go on to the handler in frmTimer_Load.
				throw (exc);
			}

		}

		/// <summary>
		/// Performs the apply action
		/// </summary>
		
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			try
			{
				// OK first applies any pending change, then closes only if Apply ended up
				// disabled. A rejected 00:00 time returns before Apply is disabled, so the dialog
				// stays open.
				if(this.btnApply.Enabled == true)
				{
					this.btnApply_Click(sender, e);
				}

				if(this.btnApply.Enabled == false)
				{
					Close();  
				}
			}
			catch (System.Exception exc)
			{
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(exc) + ": " + exc.Message + System.Environment.NewLine + exc.StackTrace, 0, true);
				throw (exc);
			}

		}

		/// <summary>
		/// Method is called while changing the ON Timer radio button
		/// </summary>
		
		private void rboON_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
                // Any check change enables Apply, including changes made in code and the automatic
                // uncheck of the other radio.
                btnApply.Enabled = true;
			}
			catch (System.Exception exc)
			{
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(exc) + ": " + exc.Message + System.Environment.NewLine + exc.StackTrace, 0, true);
			}
		}

		/// <summary>
		/// Method is called while changing the OFF Timer radio button
		/// </summary>
		
		private void rboOFF_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
                btnApply.Enabled = true;
			}
			catch (System.Exception exc)
			{
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(exc) + ": " + exc.Message + System.Environment.NewLine + exc.StackTrace, 0, true);
			}
		}

		/// <summary>
		/// Method is called while changing the DateTimePicker Value 
		/// </summary>
		
		private void DTPTimer_ValueChanged(object sender, System.EventArgs e)
		{
			try
			{
                // The picker edits only HH:mm, and Apply saves just that formatted text, so the
                // date part of the value is never used.
                btnApply.Enabled = true;
			}
			catch (System.Exception exc)
			{
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(exc) + ": " + exc.Message + System.Environment.NewLine + exc.StackTrace, 0, true);
			}
		}
		
		/// <summary>
		/// Method performs the apply action
		/// </summary>
		
		private void btnApply_Click(object sender, System.EventArgs e)
		{
			int intTimerType = 1;
			int intOptype = 0;
			ListViewItem lvwItem = null;
			string strTimer = null;
			
			try
			{
                //getting timer for system
                if (BCAddin.intConsoleImageIndex == 3 || BCAddin.intConsoleImageIndex == 4)
                {
                    if (BCAddin.intConsoleGroupType == 0)
                    {
                        // Same group-type mapping as CurrentTimerStat: 0 becomes 1, 1 becomes 2,
                        // anything else stays 0.
                        intOptype = 1;
                    }
                    else if (BCAddin.intConsoleGroupType == 1)
                    {
                        intOptype = 2;
                    }
                }
                else
                {
                    //getting timer for group
                    intOptype = 0;
                }
				
				//Ignoring Time 00:00
				strTimer = DTPTimer.Value.ToString("HH:mm").ToString();
				// Example: a picker left at MinDate gives "00:00", so a warning is shown and the
				// method returns with nothing saved and Apply still enabled.
				if(strTimer.Trim() == "00:00")
				{
					MessageBox.Show("Enter a valid timer period!", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
				//Disabling the apply button
				btnApply.Enabled = false;
				
				//Setting Timer as ON by default
				int intTimerType1;
				// intTimerType1 is 0 for OFF and 1 for ON; it goes to updateTimer and picks the
				// log text. Apply is already disabled at this point, before any save, so if a save
				// throws, the form is no longer flagged as changed.
				if(rboOFF.Checked == true)
				{
					intTimerType1 = 0;
				}
				else
				{
					intTimerType1 = 1;
				}
				
				if(m_computerCollection.Count > 1)
				{
					int iTempComp;
					iTempComp = m_computerCollection.Count;
					
					//Changes to be applied for multiple computers
					for(intTimerType = 1;intTimerType <= iTempComp;intTimerType++)
					{
						// intTimerType is reused as the 1-based collection index, so with three
						// items it runs 1, 2, 3. Each item's Tag is converted to the system id.
						lvwItem = (ListViewItem)m_computerCollection[intTimerType];
						m_objTimer.updateTimer(m_intTimerGroup, Convert.ToInt32(lvwItem.Tag), intOptype, intTimerType1, strTimer);
						
						//Applying Timer
						BCAddin.SendMessageToConsole(BCDataProcess.getScheduleData(this.m_intTimerGroup.ToString(), lvwItem.Tag.ToString(), BCAddin.intConsoleGroupType, intOptype, BCAddin.strConsoleObjectName, 0));

						//Write in Console log
						if(intTimerType1 == 0)
						{
                            // The log names BCAddin.strConsoleObjectName on every pass, not the
                            // item's own name.
                            BCAddin.SendLogToConsole("UTY: Internet off timer applied to " + BCAddin.strConsoleObjectName, 1, true);
						}
						else
						{
                            BCAddin.SendLogToConsole("UTY: Internet on timer applied to " + BCAddin.strConsoleObjectName, 1, true);
						}
					}
				}
				else
				{
                    // Single target: when m_intTimerSystem is 0, as Load sets it for group nodes,
                    // the timer applies to the group alone.
                    m_objTimer.updateTimer(m_intTimerGroup, m_intTimerSystem, intOptype, intTimerType1, strTimer);
					
					//Applying Timer
                    BCAddin.SendMessageToConsole(BCDataProcess.getScheduleData(Convert.ToString(this.m_intTimerGroup), Convert.ToString(this.m_intTimerSystem), BCAddin.intConsoleGroupType, intOptype, BCAddin.strConsoleObjectName, 0));
                    
                    //Write in Console log
					if(intTimerType1 == 0)
					{
                        BCAddin.SendLogToConsole("UTY: Internet off timer applied to " + BCAddin.strConsoleObjectName, 1, true);
					}
					else
					{
                        BCAddin.SendLogToConsole("UTY: Internet on timer applied to " + BCAddin.strConsoleObjectName, 1, true);
					}
				}
				
			}
			catch (System.Exception exc)
			{
				// The two listed HRESULTs are reported as a removed group or computer and close
				// the dialog. Any other error is shown with its HRESULT, and the form stays open.
				if(System.Runtime.InteropServices.Marshal.GetHRForException(exc) == -2147467262 || System.Runtime.InteropServices.Marshal.GetHRForException(exc) == -2147024809)
				{
                    MessageBox.Show("The group/computer you are trying to access is removed. Please refresh the console.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
					this.Close();
				}
				else
				{
                    MessageBox.Show(System.Runtime.InteropServices.Marshal.GetHRForException(exc) + ": " + exc.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
			finally
			{
				lvwItem = null;
				// Focus returns to OK after every outcome, including the 00:00 early return.
				this.btnOK.Focus();
			}
		}

		/// <summary>
		/// Method is called if any changes in the form wihout applying
		/// </summary>
		
		private void frmTimer_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			try
			{
				// Apply still enabled means there are unsaved changes. Answering No sets e.Cancel,
				// which stops a close started from OK, Cancel or Escape.
				if(this.btnApply.Enabled == true)
				{
                    DialogResult messageResult;
                    messageResult = MessageBox.Show("Are you sure you want to quit without applying the changes?", Config.g_cSTRMSGTITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (messageResult == DialogResult.No)
					{
						e.Cancel = true;//Do not Close
					}
				}
			}
			catch (System.Exception exc)
			{
                MessageBox.Show(exc.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// For closing the form while pressing ESC key
		/// </summary>
		
		private void frmTimer_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				// KeyPreview is set in InitializeComponent, so the form gets Escape even while a
				// child control has focus. Closing this way goes through the same FormClosing
				// prompt.
				if(e.KeyCode == System.Windows.Forms.Keys.Escape)
				{
					Close();
				}
			}
			catch (System.Exception exc)
			{
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(exc) + ": " + exc.Message + System.Environment.NewLine + exc.StackTrace, 0, true);
			}
		}

		/// <summary>
		/// For closing the timer form while pressing Cancel button
		/// </summary>
		
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Close raises FormClosing, which may ask the user to confirm discarding unapplied
				// changes.
				Close();
			}
			catch (System.Exception exc)
			{
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(exc) + ": " + exc.Message + System.Environment.NewLine + exc.StackTrace, 0, true);
				throw (exc);
			}
		}

		private void frmTimer_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
		}
	}
}
