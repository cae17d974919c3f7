/*
 * Reversibly turns a string into hex text and back, using the characters of
 * Application.CompanyName as a repeating key. The constructor sorts those characters once into
 * arrPr. EncryptString and DecryptString then walk that list from its last element backward,
 * wrapping to the end again. A round trip therefore needs the same sorted key and the same
 * starting position. Each source character becomes hex digits for its code plus the current key
 * character's code, with one subtracted from the key code on every third character.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using Microsoft.VisualBasic;

namespace MelreTec
{
    public class pmCrypto
    {
        #region "Private Variables"
        /// <summary>
        /// Key characters in ascending order; both transforms index it from Count-1 downward.
        /// </summary>
        private ArrayList arrPr;
        #endregion

        #region "Constructor"
        public pmCrypto()
        {
            GetPr();
        }

        #endregion
        /// <summary>
        /// gets the key
        /// </summary>
        private void GetPr()
        {
            try
            {
                arrPr = new ArrayList();
                // The key depends on the running application's CompanyName, so text encoded under
                // one company name decodes correctly only under the same name.
                string strKeyPR = Application.CompanyName.Trim().ToString();
                arrPr.AddRange(strKeyPR.ToCharArray());
                // After sorting, only which characters the name contains matters, not the order
                // they appear in.
                arrPr.Sort();
            }
            catch (Exception err)
            {
                throw err;
            }
        }

        /// <summary>
        /// encrypts the given password
        /// </summary>
        /// <param name="strSource">password to encrypt</param>
        /// <returns>encrypted password</returns>
        public string EncryptString(string strSource)
        {
            int i;
            int intArrPr;
            string strEncrypted = "";
            string strHex = "";
            // intInc cycles 0, 1, 2: the first two characters of each group of three add the key
            // code as is, and the third adds it minus one.
            short intInc = 0;
            try
            {
                intArrPr = arrPr.Count;
                for (i = 0; i <= strSource.Length - 1; i++)
                {
                    if (intInc < 2)
                    {
                        // For example, a source code of 65 with a key code of 70 gives 135,
                        // written as hex 87.
                        strHex = Conversion.Hex(Strings.AscW(strSource[i]) + Strings.AscW((char)arrPr[intArrPr - 1]));
                        intInc += 1;
                    }
                    else
                    {
                        strHex = Conversion.Hex(Strings.AscW(strSource[i]) + (Strings.AscW((char)arrPr[intArrPr - 1]) - 1));
                        intInc = 0;
                    }

                    // PadLeft only widens one-digit results: a sum of 10 gives "A", which becomes
                    // "0A". Each character therefore takes at least two hex digits.
                    strEncrypted = strEncrypted + strHex.PadLeft(2, Convert.ToChar("0"));
                    // Moves to the previous key character; once index 0 has been used, the
                    // position resets to the end of the list.
                    intArrPr -= 1;
                    if (intArrPr <= 0)
                    {
                        intArrPr = arrPr.Count;
                    }

                }

            }
            catch (Exception err)
            {
                strEncrypted = "";
                throw err;
            }

            return strEncrypted;
        }

        /// <summary>
        /// Decrypts the string
        /// </summary>
        /// <param name="strSource">encrypted string</param>
        /// <returns>decrypted string</returns>
        public string DecryptString(string strSource)
        {
            int i;
            int intArrPr;
            // With an empty input the loop never runs, so the result is null rather than an empty
            // string.
            string strDecrypted = null;
            short intInc = 0;

            try
            {
                intArrPr = arrPr.Count;
                // Mid is 1-based, so i = 1, 3, 5 and so on reads successive two-digit pairs. The
                // key position and the third-character adjustment follow the same pattern as the
                // encoder.
                for (i = 1; i <= strSource.Length; i += 2)
                {
                    if (intInc < 2)
                    {
                        strDecrypted += Convert.ToChar(Strings.ChrW(UnHex(Strings.Mid(strSource, i, 2)) - Strings.AscW((char)arrPr[intArrPr - 1]))).ToString();
                        intInc += 1;
                    }
                    else
                    {
                        strDecrypted += Convert.ToChar(Strings.ChrW(UnHex(Strings.Mid(strSource, i, 2)) - (Strings.AscW((char)arrPr[intArrPr - 1]) - 1))).ToString();
                        intInc = 0;
                    }

                    intArrPr -= 1;
                    if (intArrPr <= 0)
                    {
                        intArrPr = arrPr.Count;
                    }

                }
            }
            catch (Exception err)
            {
                strDecrypted = "";
                throw err;
            }

            return strDecrypted;
        }

        /// <summary>
        /// convert hexadecimal to string
        /// </summary>
        /// <param name="strR">string to convert</param>
        /// <returns>decimal number</returns>
        private static int UnHex(string strR)
        {
            int intR = 0;
            try
            {
                // Upper-casing lets lowercase hex digits match the letter cases below.
                strR = Strings.UCase(strR);
                // Builds the value in base 16 from left to right. Characters outside 0-9 and A-F
                // match no case and are skipped, so "1G" gives 1.
                for (int intCount = 1; intCount <= Strings.Len(strR); intCount++)
                {
                    string strU = Strings.Mid(strR, intCount, 1);

                    switch (strU)
                    {
                        case "A":
                        case "B":
                        case "C":
                        case "D":
                        case "E":
                        case "F":
                            // AscW("7") is 55, so 'A' (65) yields 10 and 'F' (70) yields 15.
                            intR = 16 * intR + (Strings.AscW(strU) - Strings.AscW("7"));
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
                            intR = 16 * intR + Convert.ToInt32(Conversion.Val(strU));
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return intR;
        }
    }
}
