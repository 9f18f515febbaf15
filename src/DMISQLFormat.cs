using System;

namespace QUAMERA
{
	/// <summary>
	/// Description résumée de DMISQLFormat.
	/// </summary>
	public class DMISQLFormat	{
		
		public static int boolToInt(bool val) {
			return (val) ? 1 : 0;
		}
		
		public static string boolToString(bool val) {
			return boolToInt(val).ToString();
		}
		
		/// <summary>
		/// Zero is treated as absent, so the value 0 can never be written through this helper.
		/// </summary>
		public static string NullIfZero(int val)
		{
			return (val == 0) ? "null" : val.ToString();
		}
		
		public static string NullIfEmpty(string val)
		{
			// A null val also gives "null", through toSQL.
			return (val == "") ? "null" : toSQL(val);
		}
		
		/// <summary>
		/// converti val en string utilisable dans une requête sql. Retourne field is not null si val est vide ou null
		/// </summary>
		/// <param name="field"></param>
		/// <param name="val"></param>
		/// <returns></returns>
		public static string toSQLEgal_NotNull(string field, string val) {
			// An empty filter matches any non-null field instead of comparing with an empty
			// literal.
			if(val == null || val == string.Empty)
				return field + " is not null ";
			// si on ne transforme pas en string impossible de comparer un int par un varchar (exception générée)
			return field + " = " + toSQL(val);	
		}
		
		/// <summary>
		/// converti val en string utilisable dans une requête sql. Retourne null si val est vide ou null
		/// </summary>
		/// <param name="val"></param>
		/// <returns></returns>
		public static string toSQL(string val)	{
			// Example: O'Brien becomes 'O''Brien'. Empty and null both become the unquoted word
			// null.
			if(val == "" || val == null)
				return "null";
			
			char ch = Convert.ToChar(39);
			// chaque ' est doublé (deux caractères '), puis la valeur est encadrée de '
			string ret = val.Replace(ch.ToString(), ch.ToString() + ch.ToString());
			
			return ch.ToString() + ret + ch.ToString();
		}
		
		public static string toSQL(int val)
		{
			return val.ToString();
		}
	}
}
