/*
 * Reversible character-shift encoding; registryValue uses DecryptString to read the stored
 * connection string. The constructor loads a fixed key string into arrPr as sorted characters.
 * EncryptString adds key character codes to each source character and writes the sums as hex, and
 * DecryptString reads the hex back in pairs and subtracts the same codes. Both walk the key from
 * its last character to its first, wrapping around, and use a shift one smaller on every third
 * character. A string therefore decodes only with the same key and the same starting point.
 */
using System;
using System.Collections;

namespace Encrypt
{
    public class crypto
    {
        /// <summary>
        /// Key characters in ascending order; Count sets how many characters pass before the shift
        /// sequence repeats.
        /// </summary>
        ArrayList arrPr;
        CWHelperService.cwProcess objProcess = new CWHelperService.cwProcess();
        public crypto()
        {
            GetPr();
        }
        /// <summary>
        /// Sort runs after Reverse, so arrPr ends in ascending character order.
        /// </summary>
        private void GetPr()
        {
            try
            {
                arrPr = new ArrayList();
                string str = "KEY_PLACEHOLDER";
                arrPr.AddRange(str.ToCharArray());
                arrPr.Reverse();
                arrPr.Sort();
            }
            catch (Exception ex)
            {
                objProcess.createReport(ex.Message, CWHelperService.Config.logFilePath, (int)CWHelperService.cwEnum.logSource.ERR);
            }
        }
        /// <summary>
        /// Each character becomes the hex of its code plus the current key character's code, padded
        /// to at least two digits; 'A' (65) with a key code of 100 gives 165, written "A5". The
        /// 3rd, 6th, 9th and later characters use the key code minus 1. An empty source gives "",
        /// and any error gives "" after it is logged.
        /// </summary>
        public string EncryptString(string strSource)
        {
            int i, j;
            string strResult = "";
            string strTemp = "";
            short n = 0;
            try
            {
                // j counts down from arrPr.Count to 1 and then starts again at Count, matching
                // DecryptString step for step.
                j = arrPr.Count;
                for (i = 0; (i <= (strSource.Length - 1)); i++)
                {
                    if ((n < 2))
                    {
                        strTemp = (Microsoft.VisualBasic.Conversion.Hex((Microsoft.VisualBasic.Strings.AscW(strSource[i]) + Microsoft.VisualBasic.Strings.AscW(System.Convert.ToChar(arrPr[(j - 1)])))));
                        n = (short)(n + 1);
                    }
                    else
                    {
                        strTemp = (Microsoft.VisualBasic.Conversion.Hex((Microsoft.VisualBasic.Strings.AscW(strSource[i]) + (Microsoft.VisualBasic.Strings.AscW(System.Convert.ToChar(arrPr[(j - 1)])) - 1))));
                        n = 0;
                    }
                    strResult = (strResult + strTemp.PadLeft(2, System.Convert.ToChar("0")));
                    j -= 1;
                    if ((j <= 0))
                    {
                        j = arrPr.Count;
                    }
                }
            }
            catch (Exception ex)
            {
                strResult = "";
                objProcess.createReport(ex.Message, CWHelperService.Config.logFilePath, (int)CWHelperService.cwEnum.logSource.ERR);
            }
            return strResult;
        }
        /// <summary>
        /// Reverses EncryptString. Mid is 1-based, so i = 1, 3, 5, ... takes each two-digit pair,
        /// the key code is subtracted, and 1 is added back on every third pair. "A5" with a key
        /// code of 100 gives 165 - 100 = 65, which is 'A'. An empty source returns null, because
        /// strResult starts as null; a null source throws and returns "".
        /// </summary>
        public string DecryptString(string strSource)
        {
            int i, j;
            string strResult = null;
            short n = 0;
            try
            {
                j = arrPr.Count;
                for (i = 1; (i <= strSource.Length); i += 2)
                {
                    if ((n < 2))
                    {
                        strResult += System.Convert.ToChar((Microsoft.VisualBasic.Strings.ChrW((UnHex(Microsoft.VisualBasic.Strings.Mid(strSource, i, 2)) - Microsoft.VisualBasic.Strings.AscW(System.Convert.ToChar(arrPr[(j - 1)])))))).ToString();
                        n = (short)(n + 1);
                    }
                    else
                    {
                        strResult += System.Convert.ToChar((Microsoft.VisualBasic.Strings.ChrW(((UnHex(Microsoft.VisualBasic.Strings.Mid(strSource, i, 2)) - Microsoft.VisualBasic.Strings.AscW(System.Convert.ToChar(arrPr[(j - 1)]))) + 1)))).ToString();
                        n = 0;
                    }
                    j -= 1;
                    if ((j <= 0))
                    {
                        j = arrPr.Count;
                    }
                }
            }
            catch (Exception ex)
            {
                strResult = "";
                objProcess.createReport(ex.Message, CWHelperService.Config.logFilePath, (int)CWHelperService.cwEnum.logSource.ERR);
            }
            return strResult;
        }
        /// <summary>
        /// Converts hex text to an int after upper-casing it. A letter A to F counts as its code
        /// minus the code of '7' ('A' gives 65 - 55 = 10), a digit counts as its value, and any
        /// other character is skipped. "A5" gives 10 * 16 + 5 = 165.
        /// </summary>
        private static int UnHex(string strR)
        {
            int strUnHex = 0;
            try
            {
                strR = Microsoft.VisualBasic.Strings.UCase(strR);
                for (int i = 1; (i <= Microsoft.VisualBasic.Strings.Len(strR)); i++)
                {
                    string charR = Microsoft.VisualBasic.Strings.Mid(strR, i, 1);
                    switch (charR)
                    {
                        case "A":
                        case "B":
                        case "C":
                        case "D":
                        case "E":
                        case "F":
                            {
                                strUnHex = (16 * strUnHex + (Microsoft.VisualBasic.Strings.AscW(charR) - Microsoft.VisualBasic.Strings.AscW("7")));
                                break;
                            }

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
                            {
                                strUnHex = (16 * strUnHex + (int)Microsoft.VisualBasic.Conversion.Val(charR));
                                break;
                            }
                    }
                }
            }
            catch (Exception)
            {
            }
            return strUnHex;
        }
    }
}
