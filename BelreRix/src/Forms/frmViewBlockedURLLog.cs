using System;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace BelreRix
{
    /// <summary>
    /// The sites blocked on a client computer, as the server sends them ("vbl": field 4 0 for one
    /// text block, else one site a field from field 5 on), appended as they arrive.
    /// </summary>
    public class frmViewBlockedURLLog : Form
    {
        private delegate void DisplayLog(string strData);

        internal RichTextBox rtxtBlockedURLLog;

        public frmViewBlockedURLLog()
        {
            DialogLayout.Frame(this, "Blocked URL Log", 560, 400);
            FormBorderStyle = FormBorderStyle.Sizable;
            rtxtBlockedURLLog = new RichTextBox();
            rtxtBlockedURLLog.Name = "rtxtBlockedURLLog";
            rtxtBlockedURLLog.ReadOnly = true;
            rtxtBlockedURLLog.Dock = DockStyle.Fill;
            Controls.Add(rtxtBlockedURLLog);
        }

        /// <summary>Runs on the socket's worker thread: the text is added on the form's.</summary>
        public void ViewBlockedURLLogs(object objData)
        {
            try
            {
                string strData = Convert.ToString(objData);
                if (InvokeRequired)
                {
                    Invoke(new DisplayLog(ProcessBlockedURLLog), new object[] { strData });
                }
                else
                {
                    ProcessBlockedURLLog(strData);
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        public void ProcessBlockedURLLog(string strData)
        {
            string[] arrData = strData.Split(Convert.ToChar(Strings.Chr(11).ToString()));
            if (socketConsole.getDataAt(strData, 4) == "0")
            {
                rtxtBlockedURLLog.AppendText(socketConsole.getDataAt(strData, 5));
            }
            else
            {
                for (int i = 5; i <= arrData.Length - 3; i++)
                {
                    rtxtBlockedURLLog.AppendText(arrData[i] + "\n");
                }
            }
        }
    }
}
