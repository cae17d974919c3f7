using System;

using Microsoft.VisualBasic;

using System.Collections;

using System.Windows.Forms;



namespace Encrypt 

{

	public class crypto

	{

		private ArrayList arrPr;

		public crypto()

		{

			//to get Care-Pr

			GetPr(); 

		}



		//COMPANY NAME

		//GET Care-Pr

		private void GetPr()

		{		

			try

			{

				string strPr;

				//string to array

				arrPr= new ArrayList();



				//use you company name as Care-Pr

				strPr=Application.CompanyName.Trim().ToString();

				arrPr.AddRange(strPr.ToCharArray());			

			

				//reverse the array

				arrPr.Reverse();

				//sort the array

				arrPr.Sort();

				
			}

			catch(Exception)

			{

			}

		}



		//Encrypt the string

		public string EncryptString(string strSource)

		{

			int i,j;

			string strResult="";

			string strBuff="";

			short sByte=0;

			try

			{

				

				j=arrPr.Count;



				for(i=0;i<=strSource.Length-1;i++)

				{

					//encrypt alternate string differently to add greater comlexity

					if(sByte<2)

					{

						//encrypt string

						strBuff=Microsoft.VisualBasic.Conversion.Hex(Strings.AscW(strSource[i])+Strings.AscW((char)arrPr[j-1]));

						sByte++;

					}

					else

					{

						//encrypt string

						strBuff=Microsoft.VisualBasic.Conversion.Hex(Strings.AscW(strSource[i])+(Strings.AscW((char)arrPr[j-1])-1));

						sByte =0;

					}

					//make pair of chars to encrypted string

					//single char conversion to hex is not 2 chars always

					strResult+=strBuff.PadLeft(2,System.Convert.ToChar("0"));

					//decrement 1 for the encrypted value

					j-=1;

					//if j decrements to 0 reload j again 

					if(j<=0)j=arrPr.Count;

				}

				

			}

			catch(Exception)

			{

				strResult="";

			}

			return strResult;

		}





		//Decrypt the string

		public string DecryptString(string strSource)

		{

			int i,j;

			string strResult=null;

			short sByte=0;

			try

			{

				j = arrPr.Count;



				for(i=1;i<=strSource.Length;i+=2)

				{

					//decrypt alternate string differently to add greater comlexity

					if(sByte<2)

					{

						//decrypt string.... we have encryrpted 2 chars at time above

						//now we have to take 2 chars for proper decryption

						//that is why i+=2 above

						strResult+=System.Convert.ToChar(Strings.ChrW(UnHex(Strings.Mid(strSource,i,2))-Strings.AscW((char)arrPr[j-1]))).ToString();

						sByte++;

					}

					else

					{

						strResult+=System.Convert.ToChar(Strings.ChrW((UnHex(Strings.Mid(strSource,i,2))-Strings.AscW((char)arrPr[j-1]))+1)).ToString();

						sByte=0;

					}

					//decrement 1 for the encrypted value

					j-=1;

					//if j decrements to 0 reload j again 

					if(j<=0)j=arrPr.Count;

				}

			}

			catch(Exception)

			{

				strResult="";
			}

			return strResult;

		}



		//To help plain text unencrypt

		private static int UnHex(string strR)

		{

			int i=0;			

			try 

			{

				strR=Microsoft.VisualBasic.Strings.UCase(strR);

				for(int c=1;c<=Microsoft.VisualBasic.Strings.Len(strR);c++)

				{

					string strX=Microsoft.VisualBasic.Strings.Mid(strR,c,1);

					switch(strX)

					{

						case "A" :

						case "B" :					

						case "C" :

						case "D" :

						case "E" :

						case "F" :

							i=16*i+(Strings.AscW(strX)-Strings.AscW("7"));

							break;

						case "0" :

						case "1" :

						case "2" :

						case "3" :

						case "4" :

						case "5" :

						case "6" :

						case "7" :

						case "8" :

						case "9" :

							i=16*i+((int)(Conversion.Val(strX)));

							break;

					}

				}

			}

			catch(Exception)

			{

			}

			return i;

		}

	}

}
