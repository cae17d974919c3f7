using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace VeldeRel
{
    /// <summary>
    /// The frame of the plug-in's small settings dialogs: a fixed, centred window with OK and
    /// Cancel (and Apply where the dialog has it) at its bottom right. OK of a dialog with Apply
    /// saves what Apply would when anything changed, and closes once it is saved.
    /// </summary>
    public class frmDialog : Form
    {
        protected Button btnOk;
        protected Button btnCancel;
        protected Button btnApply;

        /// <summary>
        /// Adds the buttons below the dialog's own controls and sets the window's frame.
        /// </summary>
        protected void initDialog(string strName, string strText, Size szClient, bool blnApply)
        {
            int intLeft = szClient.Width - (blnApply ? 249 : 168);
            this.btnOk = new Button();
            this.btnCancel = new Button();
            this.btnOk.Location = new Point(intLeft, szClient.Height - 35);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(75, 23);
            this.btnOk.Text = "&OK";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.btnCancel.Location = new Point(intLeft + 81, szClient.Height - 35);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            if (blnApply)
            {
                this.btnApply = new Button();
                this.btnApply.Location = new Point(intLeft + 162, szClient.Height - 35);
                this.btnApply.Name = "btnApply";
                this.btnApply.Size = new Size(75, 23);
                this.btnApply.Text = "&Apply";
                this.btnApply.Click += new EventHandler(this.btnApply_Click);
                this.Controls.Add(this.btnApply);
            }
            this.CancelButton = this.btnCancel;
            this.ClientSize = szClient;
            this.Font = new Font("Tahoma", 8.25F);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = strName;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = strText;
        }

        /// <summary>
        /// A group box at intTop that holds the dialog's choices, one under the other or, with
        /// blnRow, side by side.
        /// </summary>
        protected void initChoices(GroupBox gbChoices, string strTitle, int intTop, int intWidth, bool blnRow, params RadioButton[] rbChoices)
        {
            int intStep = (intWidth - 15) / rbChoices.Length;
            gbChoices.Location = new Point(12, intTop);
            gbChoices.Size = new Size(intWidth, blnRow ? 50 : 25 * rbChoices.Length + 25);
            gbChoices.Text = strTitle;
            for (int i = 0; i < rbChoices.Length; i++)
            {
                rbChoices[i].Location = blnRow ? new Point(15 + intStep * i, 20) : new Point(15, 20 + 25 * i);
                rbChoices[i].Size = new Size(blnRow ? intStep - 10 : intWidth - 30, 20);
                gbChoices.Controls.Add(rbChoices[i]);
            }
            this.Controls.Add(gbChoices);
        }

        /// <summary>
        /// The parameters of a procedure of the selected group: GROUP_ID, then the names and
        /// values given in pairs.
        /// </summary>
        protected static obviTor groupParams(params string[] strNamesValues)
        {
            obviTor objParams = new obviTor();
            objParams.InsertParam("@GROUP_ID", BCAddin.intConsoleGroupId.ToString());
            for (int i = 0; i < strNamesValues.Length; i += 2)
                objParams.InsertParam(strNamesValues[i], strNamesValues[i + 1]);
            return objParams;
        }

        protected virtual void btnOk_Click(object sender, EventArgs e)
        {
            if (btnApply.Enabled)
                btnApply_Click(sender, e);
            if (!btnApply.Enabled)
                Close();
        }

        protected virtual void btnApply_Click(object sender, EventArgs e)
        {
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// A failed save: logged to the console and shown to the operator.
        /// </summary>
        protected static void showError(Exception ex)
        {
            BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }
}
