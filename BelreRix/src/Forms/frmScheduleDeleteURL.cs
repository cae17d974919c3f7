using System;
using System.Data;
using System.Windows.Forms;

namespace BelreRix
{
    /// <summary>
    /// The schedule that deletes old URL logs (clsScheduleDeleteURL, DB_SCHEDULE): the kept
    /// schedules are listed; Save stores a schedule that deletes logs older than the given days at
    /// the given time, Delete removes the selected one.
    /// </summary>
    public class frmScheduleDeleteURL : Form
    {
        internal ListView lvwSchedules;
        internal NumericUpDown nudDays;
        internal DateTimePicker dtpTime;
        internal CheckBox chkEnabled;
        private readonly clsScheduleDeleteURL m_objSchedule = new clsScheduleDeleteURL();

        public frmScheduleDeleteURL()
        {
            DialogLayout.Frame(this, "Auto Delete URL Logs", 420, 270);
            lvwSchedules = new ListView();
            lvwSchedules.Name = "lvwSchedules";
            lvwSchedules.View = View.Details;
            lvwSchedules.FullRowSelect = true;
            lvwSchedules.SetBounds(8, 8, 404, 130);
            lvwSchedules.Columns.Add("Type", 100);
            lvwSchedules.Columns.Add("Days", 80);
            lvwSchedules.Columns.Add("At", 120);
            lvwSchedules.Columns.Add("Status", 80);
            Controls.Add(lvwSchedules);
            DialogLayout.Label(this, "lblDays", "Delete URL logs older than (days):", 12, 150, 200);
            nudDays = new NumericUpDown();
            nudDays.Name = "nudDays";
            nudDays.SetBounds(220, 148, 80, 22);
            nudDays.Minimum = 1;
            nudDays.Maximum = 3650;
            nudDays.Value = 30;
            Controls.Add(nudDays);
            DialogLayout.Label(this, "lblTime", "At:", 12, 180, 200);
            dtpTime = new DateTimePicker();
            dtpTime.Name = "dtpTime";
            dtpTime.Format = DateTimePickerFormat.Time;
            dtpTime.ShowUpDown = true;
            dtpTime.SetBounds(220, 178, 110, 22);
            Controls.Add(dtpTime);
            chkEnabled = DialogLayout.CheckBox(this, "chkEnabled", "Enabled", 340, 178, 80);
            chkEnabled.Checked = true;
            Button btnSave = DialogLayout.Button(this, "btnSave", "Save", DialogResult.None, 152, 236);
            Button btnDelete = DialogLayout.Button(this, "btnDelete", "Delete", DialogResult.None, 240, 236);
            CancelButton = DialogLayout.Button(this, "btnClose", "Close", DialogResult.Cancel, 328, 236);
            btnSave.Click += delegate { SaveSchedule((int)nudDays.Value, dtpTime.Value.ToString("HH:mm"), chkEnabled.Checked); FillSchedules(); };
            btnDelete.Click += delegate
            {
                if (lvwSchedules.SelectedItems.Count > 0)
                {
                    m_objSchedule.deleteSchedule(Convert.ToInt32(lvwSchedules.SelectedItems[0].Tag));
                    FillSchedules();
                }
            };
            Load += delegate { FillSchedules(); };
        }

        public void FillSchedules()
        {
            lvwSchedules.Items.Clear();
            DataTable dt = m_objSchedule.getSchedules(0);
            foreach (DataRow row in dt.Rows)
            {
                ListViewItem itm = lvwSchedules.Items.Add(Convert.ToString(row["SCH_TYPE"]));
                itm.Tag = row["SCH_ID"];
                itm.SubItems.Add(Convert.ToString(row["SCH_DAYS"]));
                itm.SubItems.Add(Convert.ToString(row["SCH_ONTIME"]));
                itm.SubItems.Add(Convert.ToInt32(row["SCH_STATUS"]) == 1 ? "Enabled" : "Disabled");
            }
        }

        /// <summary>Stores a new URL-log deletion schedule; the procedure's result.</summary>
        public int SaveSchedule(int intDays, string strOnTime, bool blnEnabled)
        {
            Schedule_Table objSchedule = new Schedule_Table();
            objSchedule.Schedule_ID = "0";
            objSchedule.Sch_Type = "URL";
            objSchedule.Sch_Days = intDays;
            objSchedule.On_Time = strOnTime;
            objSchedule.Sch_Status = blnEnabled ? 1 : 0;
            return m_objSchedule.insertSchedule(objSchedule);
        }
    }
}
