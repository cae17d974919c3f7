/*
 * Encrypts and decrypts strings with a repeating character-offset scheme whose key is the
 * application's company name. The constructor builds the key once. EncryptString adds each key
 * character's code to a source character and writes the sum as hex. DecryptString reverses this by
 * reading two hex digits at a time through UnHex and subtracting the same key sequence. Both
 * methods walk the key backward from its last character, wrap around at the start, and lower the
 * offset by one on every third character, so the two must stay in step.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.VisualBasic;

namespace Encrypt
{
    public class crypto
	{
        /// <summary>
        /// Holds the company-name characters sorted ascending by code. If the company name is
        /// empty, the list is empty and both transforms fail and return an empty string.
        /// </summary>
        private ArrayList arrPr;

        public crypto()
        {
            GetPr();
        }

        /// <summary>
        /// get private key value
        /// </summary>
        private void GetPr()
        {
            try
            {
                //now set the private key
                this.arrPr = new ArrayList();
                string strPr = System.Windows.Forms.Application.CompanyName.Trim().ToString();
                this.arrPr.AddRange(strPr.ToCharArray());
                this.arrPr.Reverse();
                this.arrPr.Sort();
            }
            catch (Exception Ex)
            {
            }
        }

        //encrypt
        public string EncryptString(string strSource)
        {
            int i, lngKey;
            string strReturn = "";
            string strKey = "";
            short shortAdder = 0;
           
            try
            {
                // The key index starts at the highest character and steps down, wrapping back to
                // the end after the first character has been used.
                lngKey = this.arrPr.Count;
                for (i = 0; i <= strSource.Length - 1; i++)
                {
                    // shortAdder cycles through 0, 1 and 2. The first two characters of each group
                    // of three use the full key code, and the third uses that code minus one.
                    if (shortAdder < 2)
                    {
                        // For example, source 'A' (65) with key character 'a' (97) gives 162,
                        // which is hex A2.
                        strKey = Conversion.Hex(Strings.AscW(strSource[i]) + Strings.AscW((char)this.arrPr[lngKey - 1]));
                        shortAdder = (short)(shortAdder + 1);
                    }
                    else
                    {
                        strKey = Conversion.Hex(Strings.AscW(strSource[i]) + (Strings.AscW((char)this.arrPr[lngKey - 1])-1));
                        shortAdder = 0;
                    }

                    // PadLeft keeps sums below 16 two characters wide; sums above 255 produce
                    // three or more digits.
                    strReturn = strReturn + strKey.PadLeft(2, Convert.ToChar("0"));
                    lngKey = lngKey - 1;
                    if (lngKey <= 0)
                    {
                        lngKey = this.arrPr.Count;
                    }
                }
            }
            catch (Exception Ex)
            {
                // Any error, including a null source or an empty key, makes the method return an
                // empty string.
                strReturn = "";
            }
            return strReturn;
        }

        //Decrypt
        public string DecryptString(string strSource)
        {
            int i, lngKey;
            string strReturn = null;
            short shortAdder = 0;

            try
            {
                lngKey = this.arrPr.Count;
                // Reads 1-based pairs of hex digits. An empty source skips the loop and returns
                // null, not an empty string.
                for (i = 1; i <= strSource.Length; i = i + 2)
                {
                    if (shortAdder < 2)
                    {
                        strReturn = strReturn + Convert.ToChar(Strings.ChrW(UnHex(Strings.Mid(strSource, i, 2)) - Strings.AscW((char)this.arrPr[lngKey - 1]))).ToString();
                        shortAdder = (short)(shortAdder + 1);
                    }
                    else
                    {
                        // Adds back the one that encryption subtracted on every third character.
                        strReturn = strReturn + Convert.ToChar(Strings.ChrW(UnHex(Strings.Mid(strSource, i, 2)) - Strings.AscW((char)this.arrPr[lngKey - 1])+1)).ToString();
                        shortAdder = 0;
                    }
                    lngKey = lngKey - 1;
                    if (lngKey <= 0)
                    {
                        lngKey = this.arrPr.Count;
                    }
                }
            }
            catch (Exception Ex)
            {
                strReturn = "";
            }
            return strReturn;
        }

        /// <summary>
        /// Parses a hex string into an int without regard to case and skips any other characters;
        /// for example, A2 gives 10*16+2 = 162.
        /// </summary>
        private static int UnHex(string strR)
        {
            int i, returnNum = 0;
            string chr;
            try
            {
                strR = Strings.UCase(strR);
                for (i = 1; i <= Strings.Len(strR); i++)
                {
                    chr = Strings.Mid(strR, i, 1);
                    switch (chr)
                    {
                        case "A":
                        case "B":
                        case "C":
                        case "D":
                        case "E":
                        case "F":
                            // A letter's value is its code minus the code of '7', so 'A' gives
                            // 65-55 = 10.
                            returnNum = 16 * returnNum + (Strings.AscW(chr) - Strings.AscW("7"));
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
                            returnNum = 16 * returnNum + (int)Conversion.Val(chr);
                            break;
                    }
                }
            }
            catch (Exception Ex)
            {
            }
            return returnNum;
        }
	}
}
