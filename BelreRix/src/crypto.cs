/*
 * Reversibly encodes strings as hexadecimal text, using a key made from the application's company
 * name. The constructor builds the key once. EncryptString and DecryptString then walk that key
 * backward from its last character, adding or subtracting one key character's code per source
 * character. Every third character uses the key code minus one. DecryptStringM does not use this
 * key and passes its input to a cwLic instance.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Collections.Generic;
using FirebirdSql.Data.FirebirdClient;

using Microsoft.VisualBasic;
using System.ServiceProcess;

using System.Management;
using System.DirectoryServices;


namespace BelreRix
{
    public class crypto
    {
        /// <summary>
        /// Sorted characters of the trimmed company name; filled once in the constructor and read
        /// by both cipher methods.
        /// </summary>
        private ArrayList arrPr;

        public crypto()
        {
            GetPr();
        }


        private void GetPr()
        {
            try
            {
                arrPr = new ArrayList();
                var strComp = Application.CompanyName.Trim().ToString();
                arrPr.AddRange(strComp.ToCharArray());
                // Sorting makes the key depend only on which characters the name contains, not
                // their order. Encryption and decryption agree as long as the company name is
                // unchanged.
                arrPr.Sort();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public string EncryptString(string strSource)
        {
            int i;
            int intCounter;
            string returnString = "";
            string hexString = "";
            Int16 alt = 0;

            try
            {
                // Starting at Count selects the last key character. An empty key makes the first
                // lookup throw for any non-empty input, while an empty input returns an empty
                // string.
                intCounter = arrPr.Count;

                for (i = 0; i <= strSource.Length - 1; i++)
                {
                    // alt cycles 0, 1, 2, so positions 0 and 1 of each triple add the full key
                    // code and position 2 adds one less.
                    if (alt < 2)
                    {
                        // For source 'A' (65) and key 'a' (97), 65 + 97 = 162, which gives "A2".
                        hexString = Conversion.Hex(Strings.AscW(strSource[i]) + Strings.AscW((char)arrPr[intCounter - 1]));
                        alt++;
                    }
                    else
                    {
                        hexString = Conversion.Hex(Strings.AscW(strSource[i]) + (Strings.AscW((char)arrPr[intCounter - 1]) - 1));
                        alt = 0;
                    }

                    // Padding keeps sums below 16 at two digits. DecryptString reads fixed
                    // two-digit pairs, so a round trip holds only when every sum stays within 0 to
                    // 255.
                    returnString += hexString.PadLeft(2, Convert.ToChar("0"));

                    intCounter--;

                    // After the first key character is used, the walk wraps back to the last one.
                    if (intCounter <= 0)
                    {
                        intCounter = arrPr.Count;

                    }
                }
            }
            catch (Exception ex)
            {
                returnString = "";
                throw (ex);
            }
            return returnString;
        }

        public string DecryptString(string strSource)
        {
            int i;
            int intCounter;
            // Stays null when the input is empty.
            string returnString = null;
            Int16 alt = 0;

            try
            {
                intCounter = arrPr.Count;

                // Mid is one-based, so i = 1, 3, 5 picks each two-digit pair. The key walk and alt
                // cycle here must mirror EncryptString exactly.
                for (i = 1; i <= strSource.Length; i += 2)
                {
                    if (alt < 2)
                    {
                        returnString += Convert.ToChar(Strings.ChrW(UnHex(Strings.Mid(strSource, i, 2)) - Strings.AscW((char)arrPr[intCounter - 1]))).ToString();
                        alt++;
                    }
                    else
                    {
                        returnString += Convert.ToChar(Strings.ChrW(UnHex(Strings.Mid(strSource, i, 2)) - (Strings.AscW((char)arrPr[intCounter - 1]) - 1))).ToString();
                        alt = 0;
                    }

                    intCounter--;

                    if (intCounter <= 0)
                    {
                        intCounter = arrPr.Count;

                    }
                }
            }
            catch (Exception ex)
            {
                returnString = "";
                throw (ex);
            }

            return returnString;
        }

        public string DecryptStringM(string strSource)
        {
            string strReturn = "";
            try
            {
                // Each call creates a new cwLic and returns whatever its DecryptStringM returns.
                BelreRix.cwLic cwLicense = new cwLic();
                strReturn = cwLicense.DecryptStringM(strSource);
                return strReturn;
            }
            catch (Exception ex)
            {
                strReturn = "";
                throw (ex);
            }
        }


        /// <summary>
        /// Parses hex digits case-insensitively by accumulating in base 16. Characters outside 0-9
        /// and A-F are skipped rather than rejected, so "1G" yields 1.
        /// </summary>
        private static int UnHex(string strR)
        {
            int returnValue=0;
            try
            {
                strR = Strings.UCase(strR);

                for (int i = 1; i <= Strings.Len(strR); i++)
                {
                    string t = Strings.Mid(strR, i, 1);
                    switch (t)
                    {
                        case "A":
                        case "B":
                        case "C":
                        case "D":
                        case "E":
                        case "F":
                            // 'A' (65) minus '7' (55) gives 10, up to 'F' giving 15.
                            returnValue = 16 * returnValue + (Strings.AscW(t) - Strings.AscW("7"));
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
                            returnValue = 16 * returnValue + (int)Conversion.Val(t);
                            break;
                        default:
                            break;
                    }
                }
            }
            catch (Exception ex)
            {

                throw (ex);
            }
            return returnValue;
        }

    }

}
