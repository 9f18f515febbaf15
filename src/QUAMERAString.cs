/*
 * Static text helpers: wrapping a value in double quotes or apostrophes only where they are
 * missing, mapping a fixed table of character codes to plain letters, filtering characters by
 * ASCII class or by a given set, showing control characters as codes, parsing a number with either
 * decimal separator, and padding or cutting text to a fixed width. Most methods build their result
 * by appending one character at a time and throw on a null string; delNoPrintChar is the only one
 * that returns null for null.
 */
using System;
using System.Text;

namespace QUAMERA
{
	/// <summary>
	/// Classe de manipulation de chaines
	/// </summary>
	// Guillemets : "
	// Backquote : ' (Ctrl 7)
	// Cast to Ascii code : Convert.ToChar(39);
	public static class QUAMERAString	{

		public static string addGuillemets(string value) {
			string retour = "";
			char ch = Convert.ToChar(34);
			// Put the guillemets if not already entered by multifields with "AA;BB;CC"
			if(value.Length == 0)
				return ch.ToString()+ch.ToString();
			else if(value.Length > 0 && value[0] != ch)
				retour += ch.ToString();
			retour += value;
			// Quotes are added only on the sides that lack one, so AA;BB gives "AA;BB", "AA gives
			// "AA", and a lone " is returned unchanged because it is both the first and the last
			// character.
			if(value.Length > 0 && value[value.Length-1] != ch)
				retour += ch.ToString();
			return retour;
		}

		public static string addComma(string value) {
			char cote = Convert.ToChar(39);
			// Put the guillemets if not already entered by multifields with "AA;BB;CC"
			if(value.Length == 0)
				return cote.ToString()+cote.ToString();
			string retour = "";
			// Inner apostrophes are not doubled, unlike QUAMERAFirebird.quotedStr; addQuotes below
			// has the same body.
			if(value.Length > 0 && value[0] != cote)
				retour += cote.ToString();
			retour += value;
			if(value.Length > 0 && value[value.Length-1] != cote)
				retour += cote.ToString();
			return retour;
		}

		public static string addQuotes(string value) {
			char cote = Convert.ToChar(39);
			// Put the guillemets if not already entered by multifields with "AA;BB;CC"
			if(value.Length == 0)
				return cote.ToString()+cote.ToString();
			string retour = "";
			if(value.Length > 0 && value[0] != cote)
				retour += cote.ToString();
			retour += value;
			if(value.Length > 0 && value[value.Length-1] != cote)
				retour += cote.ToString();
			return retour;
		}

		public static string RemoveAccent(string val) {
			string reponse = "";
			for(int i = 0;i<val.Length;i++) {
				char c = val[i] ;
				int code = c;
				// Each listed code is replaced by the plain letter of its case, and every other
				// character is copied, including the explicit no-change list that shares the
				// default branch, so the result always has the input's length.
				switch(code) {
					// Cas I
					case 204:
					case 205:
					case 206:
					case 207:
					{
						reponse = reponse + "I";
						break;
					}
					// Cas A
					case 192:
					case 193:
					case 194:
					case 195:
					case 196:
					{
						reponse = reponse + "A";
						break;
					}
					// Cas o
					case 210:
					case 211:
					case 212:
					case 213:
					case 214:
					{
						reponse = reponse+ "O";
						break;
					}
					// Cas U
					case 217:
					case 218:
					case 219:
					case 220:
					{
						reponse = reponse+ "U";
						break;
				}
					// Cas E
					case 128:
					case 200:
					case 201:
					case 202:
					case 203:
					{
						reponse = reponse+ "E";
						break;
					}
						// Cas e
					case 232:
					case 233:
					case 234:
					case 235:
					{
						reponse = reponse + "e";
						break;
					}
						// Cas i
					case 236:
					case 237:
					case 238:
					case 239:
					{
						reponse = reponse + "i";
						break;
					}
						// Cas o
					case 242:
					case 243:
					case 244:
					case 245:
					case 246:
					{
						reponse = reponse + "o";
						break;
					}
						// Cas u
					case 249:
					case 250:
					case 251:
					case 252:
					{
						reponse = reponse + "u";
						break;
					}
						// Cas Y
					case 159:
					{
						reponse = reponse + "Y";
						break;
					}
						// Cas a
					case 224:
					case 225:
					case 226:
					case 227:
					case 228:
					case 229:
					case 230:
					{
						reponse = reponse + "a";
						break;
					}
						// Cas c
					case 231:
					{
						reponse = reponse + "c";
						break;
					}
						// Aucun changement
					case 160 :
					case 161  :
					case 162 :
					case 163 :
					case 164 :
					case 165  :
					case 166  :
					case 167 :
					case 168 :
					case 169 :
					case 170 :
					case 171 :
					case 172 :
					case 173 :
					case 174  :
					case 175 :
					case 176 :
					case 177 :
					case 178 :
					case 179 :
					case 180  :
					case 181  :
					case 182  :
					case 183 :
					case 184  :
					case 185  :
					case 186 :
					case 187  :
					case 188 :
					case 189 :
					case 190 :
					case 191 :
					case 197 :
					case 198 :
					case 199 :
					case 208 :
					case 209 :
					case 215 :
					case 216 :
					case 221  :
					case 222 :
					case 223 :
					case 240 :
					case 241 :
					case 247 :
					case 248 :
					default :
					{
						reponse = reponse + c;
						break;
					}
				}
			}
			return(reponse);
		}
		
		public static string RemoveChars(string val,char[] no_cars) {
			string reponse = "";
			for(int i = 0;i<val.Length;i++) {
				char c = val[i] ;
				// Keeps each character absent from no_cars; for example, a-b-c with '-' gives abc.
				if(Array.IndexOf(no_cars, c) < 0)
					reponse = reponse + c;
			}
			return(reponse);
		}

		public static string replaceChar(string val, char old,char newChar) {
			return val.Replace(old.ToString(), newChar.ToString());
		}
		
		public static string RemoveGuillemets(string val) {
			char c = Convert.ToChar(34) ;
			return RemoveChars(val, new char[]{c});
		}
		
		
		public static string DelNoNum(string val) {
			string reponse = "";
			for(int i = 0;i<val.Length;i++) {
				// Only ASCII 0 to 9 count, so "06 12-34" gives "061234" and other Unicode digits
				// are dropped.
				if(isNum(val[i]))
					reponse += val[i];
			}
			return(reponse);
		}
		
		public static string DelNoAlphaNum(string val) {
			string reponse = "";
			for(int i = 0;i<val.Length;i++) {
				// Accented letters fall outside the ASCII ranges of isAlphaNum and are dropped
				// unless they are first mapped through RemoveAccent.
				if(isAlphaNum(val[i]))
					reponse += val[i];
			}
			return(reponse);
		}
		
		public static string DelNoAlphaNum_Except(string val,string ExceptChars) {
			string reponse = "";
			for(int i = 0;i<val.Length;i++) {
				// Keeps ASCII letters and digits plus any character found in ExceptChars; for
				// example, "AB-12_x" with "-" gives "AB-12x".
				if(isAlphaNum(val[i]) || ExceptChars.IndexOf(val[i]) >= 0)
					reponse += val[i];
			}
			return(reponse);
		}
		
		public static string DelNoAlphaNum_ExceptChar(string val,char c) {
			string reponse = "";
			for(int i = 0;i<val.Length;i++) {
				if(isAlphaNum(val[i]) || c == val[i])
					reponse += val[i];
			}
			return(reponse);
		}
		
		public static string DelNoHexa(string val) {
			string reponse = "";
			for(int i = 0;i<val.Length;i++) {
				if(isHexaCar_0_to_F(val[i]))
					reponse += val[i];
			}
			return(reponse);
		}
		
		public static string delNoPrintChar(string val) {
			string reponse = "";
			if(val == null) return null;
			for(int i = 0;i<val.Length;i++) {
				// Drops codes below 32 (tab, line feed, carriage return and other control codes)
				// and 127, but keeps the space and every code above 127.
				if(val[i] >= 32 && val[i] != 127) reponse += val[i];
			}
			return(reponse);
		}
		
		public static bool isAlphaNum(char c) {
			return (c>='0' && c<='9' || c>='a' && c<='z' || c>='A' && c<='Z');
		}
		
		public static bool isNum(char c) {
			return (c>='0' && c<='9');
		}
		
		public static bool isHexaCar_0_to_F(char c) {
			return (c>='0' && c<='9' || c>='a' && c<='f' || c>='A' && c<='F');
		}
		
		public static string ShowNoPrintChar(string val) {
			string reponse = "";
			for(int i = 0;i<val.Length;i++) {
				// The test is below 33, so unlike delNoPrintChar the space is also shown as a
				// code: "a b" followed by a line feed gives a#32b#10.
				if(val[i] < 33 || val[i] == 127) reponse += "#" + (int)val[i];
				else reponse += val[i];
			}
			return(reponse);
		}
		
		public static float StringToCurrency(string val) {
			float retour = 0;
			// Parsing uses the current culture first. Only if that fails is the separator swapped
			// (comma to dot, or dot to comma) and parsing retried; a second failure throws
			// FormatException to the caller. A string with a comma takes this branch even if it
			// also has a dot.
			if(val.IndexOf(',') > -1) {
				try {
					retour = float.Parse(val);
				}
				catch {
					val = val.Replace(',','.');
					retour = float.Parse(val);
				}
			}
			else if(val.IndexOf('.') > -1) {
				try {
					retour = float.Parse(val);
				}
				catch {
					val = val.Replace('.',',');
					retour = float.Parse(val);
				}
			}
			else {
				retour = float.Parse(val);
			}
			return retour;
		}
		
		public static string padLeftOrTrunc(string val, int width, char c) {
			// A longer value keeps its first width characters and a shorter one is padded on the
			// left, so with width 3 and '0', "12345" gives "123" and "7" gives "007".
			if(val.Length  > width)
				return(val.Substring(0,width));
			else
				return(val.PadLeft(width,c));
		}
		public static string padLeftOrTrunc(string val, int width) {
			if(val.Length  > width)
				return(val.Substring(0,width));
			else
				return(val.PadLeft(width));
		}
		
		/// <summary>
		/// Same rule as padLeftOrTrunc, with spaces added on the right.
		/// </summary>
		public static string padRightOrTrunc(string val, int width) {
			if(val.Length  > width)
				return(val.Substring(0,width));
			else
				return(val.PadRight(width));
		}
		public static string padRightOrTrunc(string val, int width, char c) {
			if(val.Length  > width)
				return(val.Substring(0,width));
			else
				return(val.PadRight(width, c));
		}

		public static string replaceAccent(string val) {
			return RemoveAccent(val);
		}

		public static string concat(string[] values, char separator) {
			string ret = "";
			for(int i = 0; i < values.Length; i++) {
				// Same result as string.Join with a one-character separator: {"A","B"} with ';'
				// gives "A;B", and an empty array gives "".
				if(i == 0)
					ret += values[i];
				else
					ret += separator + values[i];
			}
			return ret;
		}

		public static string SubString(string value, int startIndex, int length) {
			// The length is cut to the characters left after startIndex, so ("abcdef", 4, 10)
			// gives "ef"; startIndex itself must still lie within the string.
			return value.Substring(startIndex, (length > value.Length - startIndex) ? value.Length - startIndex : length);
		}
		
	} // end of class

}
