/*
 * Reversibly scrambles strings using a key built once, in the constructor, from the sorted
 * characters of the application's company name. EncryptString adds a key character's code to each
 * source character's code and writes the sum as hex digits. It walks the key from its last
 * character downwards and wraps around, and on every third character it subtracts one from the key
 * value. DecryptString reads the hex pairs back through UnHex and undoes the same steps. The same
 * company name, and decoding from the start of the text, are needed to get the original back.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace VeldeRel
{
    /// <summary>
    /// Reversible string scrambling keyed on the application's company name.
    /// </summary>
    public class bcCrypto
    {

        #region Variables
        /// <summary>
        /// Sorted key characters shared by both methods; each pass reads them from the end towards
        /// index 0.
        /// </summary>
        private ArrayList arrPr;
        #endregion

        #region constructor
        /// <summary>
        /// construct and build the key from the application's company name.
        /// </summary>
        public bcCrypto()
        {
            GetPr();
        }
        #endregion

        #region Methods
        #region GetPr
        private void GetPr()
        {
            try
            {
                arrPr = new ArrayList();
                // Because the key comes from CompanyName, text encrypted under one company name
                // does not decode under another; Trim drops only surrounding whitespace.
                string strP = System.Windows.Forms.Application.CompanyName.Trim().ToString();
                arrPr.AddRange(strP.ToCharArray());
                // Sorting by character value means only which characters appear, and how often,
                // affects the key, not their order in the name.
                arrPr.Sort();
            }
            catch (Exception oEx)
            {
                throw oEx;
            }
        }
        #endregion
        #region encrypt
        /// <summary>
        /// This methos encrypts the string and returns encrypted string
        /// </summary>
        /// <param name="strSource">This is the string to be encrypted</param>
        public string EncryptString(string strSource)
        {
            int i, n;
            string strEncrypt = "";
            string strTmp = "";
            short iFlip = 0;
            try
            {
                // Starting at Count selects the largest key character first; with an empty key,
                // arrPr[n - 1] throws and the exception is rethrown.
                n = arrPr.Count;
                for (i = 0; i <= strSource.Length - 1; i++)
                {
                    // iFlip cycles 0, 1, 2: the first two of every three characters add the key
                    // value, and the third adds it minus one.
                    if (iFlip < 2)
                    {
                        // Example: source 'A' (65) with key character 'z' (122) gives 187, which
                        // Hex writes as "BB".
                        strTmp = Microsoft.VisualBasic.Conversion.Hex(Microsoft.VisualBasic.Strings.AscW(strSource[i]) + Microsoft.VisualBasic.Strings.AscW((char)arrPr[n - 1]));
                        iFlip = (short)(iFlip + 1);
                    }
                    else
                    {
                        strTmp = Microsoft.VisualBasic.Conversion.Hex(Microsoft.VisualBasic.Strings.AscW(strSource[i]) + (Microsoft.VisualBasic.Strings.AscW((char)arrPr[n - 1]) - 1));
                        iFlip = 0;
                    }
                    // PadLeft gives at least two hex digits, so a sum of 0x0F becomes "0F";
                    // DecryptString reads fixed two-character pairs.
                    strEncrypt = strEncrypt + strTmp.PadLeft(2, Convert.ToChar("0"));
                    n--;
                    // After index 0 has been used, the walk wraps back to the last key character.
                    if (n <= 0)
                    {
                        n = arrPr.Count;
                    }
                }
            }
            catch (Exception oEx)
            {
                strEncrypt = "";
                throw oEx;
            }
            return strEncrypt;
        }
        #endregion
        #region decrypt
        /// <summary>
        /// This methos decrypts the string and returns decrypted string
        /// </summary>
        /// <param name="strSource">This is the string to be decrypted</param>
        public string DecryptString(string strSource)
        {
            int i, n;
            // Starting from null means an empty input returns null, whereas EncryptString returns
            // "" for the same input.
            string strDecrypt = null;
            short iFlip = 0;
            try
            {
                n = arrPr.Count;
                // Mid is 1-based, so i starts at 1, and each step takes one two-digit pair.
                for (i = 1; i <= strSource.Length; i += 2)
                {
                    if (iFlip < 2)
                    {
                        // Subtracting the same key value undoes the encryption: "BB" gives 187,
                        // and 187 minus 122 is 65, which is 'A'.
                        strDecrypt = strDecrypt + (Convert.ToChar(Microsoft.VisualBasic.Strings.ChrW(UnHex(Microsoft.VisualBasic.Strings.Mid(strSource, i, 2)) - Microsoft.VisualBasic.Strings.AscW((char)arrPr[n - 1])))).ToString();
                        iFlip = (short)(iFlip + 1);
                    }
                    else
                    {
                        strDecrypt = strDecrypt + (Convert.ToChar(Microsoft.VisualBasic.Strings.ChrW(UnHex(Microsoft.VisualBasic.Strings.Mid(strSource, i, 2)) - (Microsoft.VisualBasic.Strings.AscW((char)arrPr[n - 1]) - 1)))).ToString();
                        iFlip = 0;
                    }
                    n--;
                    if (n <= 0)
                    {
                        n = arrPr.Count;
                    }
                }
            }
            catch (Exception oEx)
            {
                strDecrypt = "";
                throw oEx;
            }
            return strDecrypt;
        }
        #endregion
        #region UnHex
        /// <summary>
        /// To support un-hexing
        /// </summary>
        /// <param name="strR"></param>
        /// <returns></returns>
        private static int UnHex(string strR)
        {
            int cnt = 0;
            try
            {
                // Upper-casing lets lowercase hex digits match the cases below.
                strR = Microsoft.VisualBasic.Strings.UCase(strR);
                for (int j = 1; j <= Microsoft.VisualBasic.Strings.Len(strR); j++)
                {
                    string strV = Microsoft.VisualBasic.Strings.Mid(strR, j, 1);
                    string strV2 = strV;
                    switch (strV2)
                    {
                        case "A":
                        case "B":
                        case "C":
                        case "D":
                        case "E":
                        case "F":
                            // Subtracting the code of '7' (55) maps 'A' (65) to 10 and so on up to
                            // 'F' to 15.
                            cnt = (16 * cnt) + (Microsoft.VisualBasic.Strings.AscW(strV) - Microsoft.VisualBasic.Strings.AscW("7"));
                            break;
                        case "0":
                        case "1":
                        case "2":
                        case "3":
                        case "4":
                        case "5":
                        case "6":
                        case "7":
                        case "8":
                        case "9":
                            cnt = (16 * cnt) + (int)Microsoft.VisualBasic.Conversion.Val(strV);
                            break;
                        // Any character that is not a hex digit is skipped and leaves cnt
                        // unchanged.
                        default:
                            break;
                    }
                }
            }
            catch (Exception oEx)
            {
                throw oEx;
            }
            return (cnt);
        }
        #endregion
        #endregion
    }
}
