using System;
using System.Data;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace BelreRix
{
    /// <summary>
    /// Manage Licensed Computers: the computers of the console with the modules whose licence each
    /// one holds (COMPUTER_FEATURES). A module is given to no more computers than it has licences
    /// (REGISTRATION_GET); taking it away frees the licence. After a change the server sends the
    /// clients their licences again (LCM). "Registration" (Yes) goes back to the registration
    /// window.
    /// </summary>
    public class frmManageComputers : Form
    {
        /// <summary>The modules as the licence procedures number them (0 AP, 1 BC, 2 BR, 3 PM).</summary>
        private static readonly string[] m_arrModules = { "AccessPatrol", "BrowseControl", "BrowseReporter", "PowerManager" };
        private static readonly string[] m_arrColumns = { "AP", "BC", "BR", "PM" };

        internal TextBox txtSearch;
        internal DataGridView dgvComputers;
        internal Label lblLicences;
        internal Button btnApply;

        public frmManageComputers()
        {
            DialogLayout.Frame(this, "Manage Licensed Computers", 560, 360);
            DialogLayout.Label(this, "lblSearch", "Computer name:", 12, 15, 100);
            txtSearch = DialogLayout.TextBox(this, "txtSearch", 115, 12, 200);
            DialogLayout.Button(this, "btnSearch", "Search", DialogResult.None, 325, 10).Click += delegate { FillComputers(); };
            dgvComputers = new DataGridView();
            dgvComputers.Name = "dgvComputers";
            dgvComputers.SetBounds(12, 42, 536, 240);
            dgvComputers.AllowUserToAddRows = false;
            dgvComputers.AllowUserToDeleteRows = false;
            dgvComputers.RowHeadersVisible = false;
            // Read-only, as the users' licence grid: a click on a module's cell ticks it.
            dgvComputers.ReadOnly = true;
            dgvComputers.Columns.Add("Computer", "Computer");
            dgvComputers.Columns[0].Width = 172;
            for (int i = 0; i < m_arrModules.Length; i++)
            {
                DataGridViewCheckBoxColumn colModule = new DataGridViewCheckBoxColumn();
                colModule.Name = m_arrColumns[i];
                colModule.HeaderText = m_arrModules[i];
                colModule.Width = 90;
                dgvComputers.Columns.Add(colModule);
            }
            dgvComputers.CellClick += new DataGridViewCellEventHandler(dgvComputers_CellClick);
            Controls.Add(dgvComputers);
            lblLicences = DialogLayout.Label(this, "lblLicences", "", 12, 290, 536);
            DialogLayout.Button(this, "btnRegistration", "Registration", DialogResult.Yes, 12, 325);
            Button btnOK = DialogLayout.Button(this, "btnOK", "OK", DialogResult.None, 296, 325);
            btnOK.Click += delegate { if (!btnApply.Enabled || Apply()) DialogResult = DialogResult.OK; };
            btnApply = DialogLayout.Button(this, "btnApply", "Apply", DialogResult.None, 382, 325);
            btnApply.Click += delegate { Apply(); };
            CancelButton = DialogLayout.Button(this, "btnCancel", "Cancel", DialogResult.Cancel, 468, 325);
            Load += delegate { FillComputers(); };
        }

        /// <summary>
        /// Lists the computers whose name holds the search text, each with its modules; a module's
        /// cell keeps the stored value in its Tag.
        /// </summary>
        public void FillComputers()
        {
            cwLicenceComputers objLicence = new cwLicenceComputers();
            string strSearch = txtSearch.Text.Trim().ToUpper();
            dgvComputers.Rows.Clear();
            foreach (DataRow drComputer in objLicence.getManagedComputers().Rows)
            {
                if (!Convert.ToString(drComputer["COMPUTER_NAME"]).ToUpper().Contains(strSearch))
                {
                    continue;
                }
                DataTable dtFeatures = objLicence.getComputerFeatures(Convert.ToString(drComputer["COMPUTER_ID"]));
                DataGridViewRow dgvRow = dgvComputers.Rows[dgvComputers.Rows.Add(drComputer["COMPUTER_NAME"])];
                dgvRow.Tag = Convert.ToInt32(drComputer["COMPUTER_ID"]);
                for (int i = 0; i < m_arrColumns.Length; i++)
                {
                    bool blnHeld = dtFeatures.Rows.Count > 0 && Convert.ToString(dtFeatures.Rows[0][m_arrColumns[i]]) == "1";
                    dgvRow.Cells[i + 1].Value = blnHeld;
                    dgvRow.Cells[i + 1].Tag = blnHeld;
                }
            }
            ShowLicences(objLicence);
            btnApply.Enabled = false;
        }

        private void dgvComputers_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex > 0)
            {
                DataGridViewCell dgvCell = dgvComputers.Rows[e.RowIndex].Cells[e.ColumnIndex];
                dgvCell.Value = !Convert.ToBoolean(dgvCell.Value);
                btnApply.Enabled = true;
            }
        }

        private void ShowLicences(cwLicenceComputers objLicence)
        {
            string strText = "Licences used:";
            for (int i = 0; i < m_arrModules.Length; i++)
            {
                strText = strText + " " + m_arrModules[i] + " " + objLicence.GetUsedLicenceCount(i) + "/" + objLicence.GetNoOfLicences(i) + (i < m_arrModules.Length - 1 ? "," : "");
            }
            lblLicences.Text = strText;
        }

        /// <summary>
        /// Stores the changed computers when no module is given to more computers than it has
        /// licences; false (and nothing stored) when one is.
        /// </summary>
        public bool Apply()
        {
            cwLicenceComputers objLicence = new cwLicenceComputers();
            string strErrMsg = "";
            for (int i = 0; i < m_arrModules.Length; i++)
            {
                int intGiven = 0;
                int intTaken = 0;
                foreach (DataGridViewRow dgvRow in dgvComputers.Rows)
                {
                    bool blnHeld = (bool)dgvRow.Cells[i + 1].Tag;
                    bool blnTicked = Convert.ToBoolean(dgvRow.Cells[i + 1].Value);
                    intGiven += !blnHeld && blnTicked ? 1 : 0;
                    intTaken += blnHeld && !blnTicked ? 1 : 0;
                }
                int intLicences = objLicence.GetNoOfLicences(i);
                if (intGiven > 0 && objLicence.GetUsedLicenceCount(i) - intTaken + intGiven > intLicences)
                {
                    strErrMsg = strErrMsg + m_arrModules[i] + " is licensed for " + intLicences + " computer(s). The selected computers are more than the licence count. Please reselect the computers." + Environment.NewLine;
                }
            }
            if (strErrMsg != "")
            {
                MessageBox.Show(strErrMsg, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            bool blnChanged = false;
            foreach (DataGridViewRow dgvRow in dgvComputers.Rows)
            {
                int[] arrValues = new int[m_arrColumns.Length];
                bool blnRowChanged = false;
                for (int i = 0; i < m_arrColumns.Length; i++)
                {
                    bool blnTicked = Convert.ToBoolean(dgvRow.Cells[i + 1].Value);
                    arrValues[i] = blnTicked ? 1 : 0;
                    blnRowChanged = blnRowChanged || blnTicked != (bool)dgvRow.Cells[i + 1].Tag;
                    dgvRow.Cells[i + 1].Tag = blnTicked;
                }
                if (blnRowChanged)
                {
                    objLicence.UpdateComputerFeatures((int)dgvRow.Tag, arrValues[1], arrValues[2], arrValues[0], arrValues[3]);
                    blnChanged = true;
                }
            }
            if (blnChanged)
            {
                socketConsole.Send(Config.g_sktConsole, Strings.Chr(11) + "CWRE" + Strings.Chr(11) + "LCM" + Config.g_Chr);
            }
            ShowLicences(objLicence);
            btnApply.Enabled = false;
            return true;
        }
    }
}
