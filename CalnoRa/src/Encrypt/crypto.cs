using System;
using System.Collections;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace Encrypt
{
    public class crypto
    {
        #region Variable Declaration
        /// <summary>
        /// Key characters built by GetPr from Application.CompanyName and sorted ascending;
        /// EncryptString and DecryptString both walk it from its last element downward.
        /// </summary>
        ArrayList arrPr;
        #endregion Variable Declaration

        #region Constructor
        public crypto()//To set the Perl array to encrypt and decrypt the string
        {
            // The key must be built here, because both public methods index arrPr without checking
            // it.
            GetPr();
        }

        private void GetPr() //Set Perl array from Company name
        {
            try
            {
                // The list is created before the company name is read, so if that read throws,
                // arrPr stays empty rather than null.
                arrPr = new ArrayList();
                string strVal = Application.CompanyName.Trim().ToString();
                arrPr.AddRange(strVal.ToCharArray());
                arrPr.Reverse();
                // Sorting fixes the final order, so the key is the company name's characters from
                // lowest to highest code.
                arrPr.Sort();
            }
            catch (Exception ex)
            {
            }
        }
        #endregion Constructor

        #region Functions
        /// <summary>
        /// This function converts and return the string passed to it after encrypting
        /// </summary>
        /// <param name="strSource">String to be Encrypted</param>
        /// <returns>Encrypted string</returns>
        public string EncryptString(string strSource)
        {
            int i;
            // loop counter
            int a;
            // Perl array counter
            string strDestination = "";
            string hx = "";
            // Hex 2 character string
            short j = 0;
            try
            {
                a = arrPr.Count;
                // Each source character becomes at least two hex digits: its code plus the code of
                // the current key character.
                for (i = 0; i <= strSource.Length - 1; i++)
                {

                    // The counter j cycles 0, 1, 2, so every third character adds one less than
                    // the key code. For example, with key character 'z' (122), 'A' (65) gives 187
                    // ("BB"), but on the third step it gives 186 ("BA").
                    if (j < 2)
                    {
                        hx = Conversion.Hex(Strings.AscW(strSource[i]) + Strings.AscW((char)arrPr[a - 1]));
                        j++;
                    }
                    else
                    {
                        hx = Conversion.Hex(Strings.AscW(strSource[i]) + (Strings.AscW((char)arrPr[a - 1]) - 1));
                        j = 0;
                    }

                    strDestination = strDestination + hx.PadLeft(2, Convert.ToChar("0"));
                    a = a - 1;

                    // After index 1 is used, a drops to 0 and the walk restarts at the last key
                    // element, so index 0 is used only when the key has one character.
                    if (a <= 0)
                    {
                        a = arrPr.Count;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, such as an empty key making arrPr[-1] throw or a null source,
                // turns the whole result into an empty string.
                strDestination = "";
            }


            return strDestination;
        }

        /// <summary>
        /// This function converts and return the string passed to it after decryption
        /// </summary>
        /// <param name="strSource">String to be decrypted</param>
        /// <returns>Decrypted string</returns>
        public string DecryptString(string strSource)
        {
            int i;
            // loop counter
            int a;
            // Perl array counter
            string strDestination = null;
            short j = 0;
            try
            {

                a = arrPr.Count;

                // The hex text is read in two-character pairs with one-based Mid, so i takes the
                // values 1, 3, 5 and so on.
                for (i = 1; i <= strSource.Length; i += 2)
                {
                    if (j < 2)
                    {
                        // Undoes the encryption step: with key 'z', "BB" gives 187 - 122 = 65,
                        // which is 'A'. The key walk and the j cycle must stay in step with
                        // EncryptString for this to work.
                        strDestination = strDestination + Convert.ToChar(Strings.ChrW(UnHex(Strings.Mid(strSource, i, 2)) - Strings.AscW((char)arrPr[a - 1]))).ToString();
                        j++;
                    }
                    else
                    {
                        // On every third pair, adding 1 back cancels the reduced key used in
                        // EncryptString: 186 - 122 + 1 = 65.
                        strDestination = strDestination + Convert.ToChar(Strings.ChrW((UnHex(Strings.Mid(strSource, i, 2)) - Strings.AscW((char)arrPr[a - 1])) + 1)).ToString();
                        j = 0;
                    }
                    a = a - 1;

                    if (a <= 0)
                    {
                        a = arrPr.Count;
                    }
                }
            }
            catch (Exception ex)
            {
                // An empty source skips the loop and returns null, while a failure returns an
                // empty string.
                strDestination = "";
            }


            return strDestination;
        }
        #endregion Functions

        #region Static / Private Support Functions
        /// <summary>
        /// This function is a Hex to Decimal convertor
        /// </summary>
        /// <param name="strR">Value to be converted</param>
        /// <returns>Decimal value of the string</returns>
        private static int UnHex(string strR)
        {
            int i = 0;
            try
            {
                // Upper-casing lets lowercase digits a to f fall into the letter cases below.
                strR = Strings.UCase(strR);
                for (int a = 1; a <= Strings.Len(strR); a++)
                {
                    string hx = Strings.Mid(strR, a, 1);
                    switch (hx)
                    {
                        case "A":
                        case "B":
                        case "C":
                        case "D":
                        case "E":
                        case "F":
                            // 'A' (65) minus '7' (55) gives 10, so A to F map to 10 to 15. For
                            // "BB", i becomes 11 and then 16 × 11 + 11 = 187.
                            i = 16 * i + (Strings.AscW(hx) - Strings.AscW("7"));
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
                            i = (16 * i) + (int)Conversion.Val(hx);
                            break;
                        default:
                            // Characters that are not hex digits are skipped and leave the running
                            // value unchanged.
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
            }

            return i;
        }
        #endregion Static / Private Support Functions
    }
}
