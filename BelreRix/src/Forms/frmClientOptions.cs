using System;
using System.Data;
using System.Windows.Forms;

namespace BelreRix
{
    /// <summary>
    /// Client Restart Schedule (Tools): whether the clients restart their service, daily or
    /// weekly, and at what time (Options, SETTINGS_SET_RESTART_OPTIONS). Once stored the server
    /// is told (CRO) and sends the schedule to every connected client.
    /// </summary>
    public class frmClientOptions : Form
    {
        internal CheckBox chkRestart;
        internal ComboBox cboSchedule;
        internal DateTimePicker dtpStart;

        public frmClientOptions()
        {
            DialogLayout.Frame(this, "Client Restart Schedule", 330, 130);
            chkRestart = DialogLayout.CheckBox(this, "chkRestart", "Restart the client service", 12, 12, 306);
            DialogLayout.Label(this, "lblSchedule", "Schedule:", 12, 45, 80);
            cboSchedule = new ComboBox();
            cboSchedule.Name = "cboSchedule";
            cboSchedule.DropDownStyle = ComboBoxStyle.DropDownList;
            // The index + 1 is the stored DAILY_WEEKLY: 1 daily, 2 weekly.
            cboSchedule.Items.AddRange(new object[] { "Daily", "Weekly" });
            cboSchedule.SetBounds(95, 42, 90, 21);
            Controls.Add(cboSchedule);
            dtpStart = new DateTimePicker();
            dtpStart.Name = "dtpStart";
            dtpStart.Format = DateTimePickerFormat.Custom;
            dtpStart.CustomFormat = Config.g_strCustomHourFormat;
            dtpStart.ShowUpDown = true;
            dtpStart.SetBounds(195, 42, 123, 21);
            Controls.Add(dtpStart);
            Button btnOK = DialogLayout.Button(this, "btnOK", "OK", DialogResult.OK, 150, 95);
            CancelButton = DialogLayout.Button(this, "btnCancel", "Cancel", DialogResult.Cancel, 238, 95);
            AcceptButton = btnOK;
            btnOK.Click += delegate { SaveRestartOptions(); };
            Load += delegate { LoadRestartOptions(); };
        }

        public void LoadRestartOptions()
        {
            cboSchedule.SelectedIndex = 0;
            foreach (DataRow drRestart in Config.g_objOptions.GetClientRestartOptions().Tables[0].Rows)
            {
                chkRestart.Checked = Convert.ToString(drRestart["RESTART_CLIENT"]) == "1";
                if (Convert.ToString(drRestart["DAILY_WEEKLY"]) == "2")
                {
                    cboSchedule.SelectedIndex = 1;
                }
                if (drRestart["START_TIME"] != DBNull.Value)
                {
                    dtpStart.Value = DateTime.Today + ((DateTime)drRestart["START_TIME"]).TimeOfDay;
                }
            }
        }

        public void SaveRestartOptions()
        {
            int intRestart = chkRestart.Checked ? 1 : 0;
            Config.g_objOptions.UpdateRestartOptions(intRestart, cboSchedule.SelectedIndex + 1, dtpStart.Value.ToString(Config.g_strCustomHourFormat));
            socketConsole.Send(Config.g_sktConsole, socketConsole.getClientRestartOptions(intRestart));
        }
    }
}
