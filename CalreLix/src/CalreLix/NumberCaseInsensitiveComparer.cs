using Microsoft.VisualBasic;
using System;
using System.Windows.Forms;
namespace CalreLix
{
    public class NumberCaseInsensitiveComparer : System.Collections.CaseInsensitiveComparer, System.Collections.IComparer
    {

        /// <summary>Compares two objects numerically when both are whole-number strings, otherwise in a case-insensitive manner.</summary>
        public int Compare(object x, object y)
        {
            int returnValue = 0;
            try
            {
                // IsWholeNumber accepts only digits 0-9, so signed, decimal or space-padded
                // numbers are compared as text. It also accepts the empty string, which counts as
                // 0. The digits are compared by value without conversion, so values of any length
                // compare as numbers.
                if (x is string && IsWholeNumber((string)x) & y is string && IsWholeNumber((string)y))
                    returnValue = CompareWholeNumbers((string)x, (string)y);
                else
                    returnValue = base.Compare(x, y);
            }
            catch (Exception exp)
            {
                BRAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + "" + Constants.vbCrLf + exp.StackTrace + "", 0, true);

                MessageBox.Show(exp.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // After an exception, 0 is returned and the pair counts as equal.
            return returnValue;
        }

        /// <summary>Compares two all-digit strings by numeric value.</summary>
        private int CompareWholeNumbers(string strX, string strY)
        {
            string strTrimX = strX.TrimStart('0');
            string strTrimY = strY.TrimStart('0');
            if (strTrimX.Length != strTrimY.Length)
                return strTrimX.Length < strTrimY.Length ? -1 : 1;
            return Math.Sign(string.CompareOrdinal(strTrimX, strTrimY));
        }

        private bool IsWholeNumber(string strNumber)
        {
            bool blnReturn = false;
            System.Text.RegularExpressions.Regex objNotWholePattern = new System.Text.RegularExpressions.Regex("[^0-9]");
            try
            {
                // Returns true when no character outside 0-9 is present, including for "".
                blnReturn = !objNotWholePattern.IsMatch(strNumber);
            }
            catch (Exception exp)
            {
                BRAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + "" + Constants.vbCrLf + exp.StackTrace + "", 0, true);

                MessageBox.Show(exp.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return blnReturn;
        }
    }
}
