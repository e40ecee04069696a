/*
 * Hides text by interleaving random filler: encrypt puts ten random picks from a 90-character
 * table before each input character and ten more after the last, and decrypt reads back every
 * eleventh character starting at index 10. Both methods must use the same value of moves.
 */
using System;

public class Crypt
{
	public static String encrypt(String s)
	{
		String[] a = new String[90];
		a[0] = "A";
		a[1] = "B";
		a[2] = "C";
		a[3] = "D";
		a[4] = "E";
		a[5] = "F";
		a[6] = "G";
		a[7] = "H";
		a[8] = "I";
		a[9] = "J";
		a[10] = "K";
		a[11] = "L";
		a[12] = "M";
		a[13] = "N";
		a[14] = "O";
		a[15] = "P";
		a[16] = "Q";
		a[17] = "R";
		a[18] = "S";
		a[19] = "T";
		a[20] = "U";
		a[21] = "V";
		a[22] = "W";
		a[23] = "X";
		a[24] = "Y";
		a[25] = "Z";
		a[26] = "a";
		a[27] = "b";
		a[28] = "c";
		a[29] = "d";
		a[30] = "e";
		a[31] = "f";
		a[32] = "g";
		a[33] = "h";
		a[34] = "i";
		a[35] = "j";
		a[36] = "k";
		a[37] = "l";
		a[38] = "m";
		a[39] = "n";
		a[40] = "o";
		a[41] = "p";
		a[42] = "q";
		a[43] = "r";
		a[44] = "s";
		a[45] = "t";
		a[46] = "u";
		a[47] = "v";
		a[48] = "w";
		a[49] = "x";
		a[50] = "y";
		a[51] = "z";
		a[52] = "0";
		a[53] = "1";
		a[54] = "2";
		a[55] = "3";
		a[56] = "4";
		a[57] = "5";
		a[58] = "6";
		a[59] = "7";
		a[60] = "8";
		a[61] = "9";
		a[62] = "!";
		a[63] = "@";
		a[64] = "#";
		a[65] = "$";
		a[66] = "%";
		a[67] = "^";
		a[68] = "&";
		a[69] = "*";
		a[70] = "(";
		a[71] = ")";
		a[72] = "-";
		a[73] = "_";
		a[74] = "+";
		a[75] = "~";
		a[76] = "`";
		a[77] = "{";
		a[78] = "}";
		a[79] = "[";
		a[80] = "]";
		a[81] = ":";
		a[82] = ";";
		a[83] = "'";
		a[84] = "?";
		a[85] = "/";
		a[86] = ".";
		a[87] = ">";
		a[88] = ",";
		a[89] = "<";
		
		int moves = 10;
		String encString = "";
		for(int i=0; i < s.Length; i++)
		{
			String thisChar = s.Substring(i, 1);
			for(int j=0; j < moves; j++)
			{
				// random() * 100 * 90 lies in [0, 9000), so the modulo yields an index from 0 to
				// 89.
				encString += a[(int)(java.lang.Math.random() * 100.0 * a.Length) % a.Length];
			}
			// Input characters are copied as they are, so characters outside the table also
			// survive the round trip.
			encString += thisChar;
		}
		for(int i=0; i < moves; i++)
		{
			encString += a[(int)(java.lang.Math.random() * 100.0 * a.Length) % a.Length];
		}
		return encString;
	}
	public static String decrypt(String d)
	{
		int moves = 10;
		String decString = "";
		// For "ab" the encrypted text is 32 characters long, so this reads indices 10 and 21 and
		// stops at 32.
		for(int i=moves; i < d.Length; i+=moves+1)
		{
			decString += d.Substring(i, 1);
		}
		return decString;
	}
}
