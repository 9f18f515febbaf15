/*
 * Builds pieces of Firebird SQL text as strings: apostrophe-escaped literals, date and time
 * literals in month-day-year and 24-hour formats, optional casts to date or time, numbers with a
 * dot as decimal separator, null for zero values, and count queries on the rdb$relation_fields
 * system table. All methods are static and stateless; only quotedStr and ToSQLString escape their
 * input, while addGuillemets and the field-cast methods insert text as given.
 */
using System;

namespace QUAMERA
{
	/// <summary>
	/// Description résumée de QUAMERAFirebird.
	/// </summary>
	// Guillemets : "
	// Backquote : ' (ctrl 7, minuscule)
	public class QUAMERAFirebird
	{
		/// <summary>
		/// Base date 1899-12-30, the same date that C_IBHeure writes in front of a time-only value.
		/// </summary>
		public static DateTime dateO
		{ get { return new DateTime(1899,12,30); } }

		//----------------------------------------
		//--- Quoted (conversion en extérieur quotes)
		//----------------------------------------

		public static string quotedStr(string val)
		{	// synonyme de addQuotes, pour chaine utilisable comme valeur dans une requete SQL
			// Doubles every apostrophe, then wraps the result in apostrophes, so O'Neil becomes
			// 'O''Neil'; unlike ToSQLString, an empty string gives '' rather than null.
			char cote = Convert.ToChar(39);
			return cote.ToString() + val.Replace(cote.ToString(), cote.ToString() + cote.ToString()) + cote.ToString();
		}
		
		public static string addGuillemets(string value)
		{
			char GUILLEMET_CAR = Convert.ToChar(34);
			// The value is wrapped as it is, without doubling any double quote it contains.
			return GUILLEMET_CAR.ToString() + value + GUILLEMET_CAR.ToString();
		}

		//----------------------------------------
		//--- Time format time
		//----------------------------------------

		public const string C_IBJour = "MM-dd-yyyy";
		/// <summary>
		/// A time-only value is written as a timestamp on the literal date 12-30-1899, so 14:05:09
		/// is sent as '12-30-1899 14:05:09'.
		/// </summary>
		public const string C_IBHeure = "12-30-1899 HH:mm:ss";
		public const string C_IBHeure_Short = "HH:mm:ss";		
		public const string C_IBJourHeure = "MM-dd-yyyy HH:mm:ss";
		public const string C_IBHeureSeule = "HH:mm:ss";
		
		public static string ToSQLHeure(DateTime date_Time) {
			return quotedStr(date_Time.ToString(C_IBHeure));
		}

		public static string ToSQLHeureShort(DateTime date_Time) {
			return quotedStr(date_Time.ToString(C_IBHeure_Short));
		}
		
		public static string ToSQLHeureSeule(DateTime date_Time) {
			return quotedStr(date_Time.ToString(C_IBHeureSeule));
		}
		
		public static string ToSQLHeureCast(DateTime date_Time) {
			return " cast(" + quotedStr(date_Time.ToString(C_IBHeureSeule)) + " as time) ";
		}
		
		public static string ToSQLJourCast(DateTime date_Time) {
			return " cast(" + quotedStr(date_Time.ToString(C_IBJour)) + " as date) ";
		}
		
		public static string ToSQLJourCast(string fieldname) {
			return " cast(" + fieldname + " as date) ";
		}
		
		public static string ToSQLJourCastEgal(string fieldname, DateTime date_time)	{
			// Both sides are cast to date, so the field's time part is ignored and any time on the
			// same day as date_time matches.
			return " cast(" + fieldname + " as date) = cast(" + quotedStr(date_time.ToString(C_IBJour)) + " as date) ";
		}
		
		public static string ToSQLJour(DateTime date_Time)	{
			return quotedStr(date_Time.ToString(C_IBJour));
		}

		public static string ToSQLJourHeure(DateTime date_Time) {
			return quotedStr(date_Time.ToString(C_IBJourHeure));
		}
		
		public static string ToSQLString(string val){
			// Null or empty input becomes the unquoted keyword null; anything else is escaped and
			// quoted by DMISQLFormat.toSQL.
			return DMISQLFormat.toSQL(val);
		}
		
		public static string ToSQLInt(int val) {
			return val.ToString();
		}
		
		public static string ToSQLInt(string intval) {
			return intval.ToString(); 
		}
		
		public static string ToSQLIntNullIfZero(int val) {
			return (val == 0) ? "null" : val.ToString();
		}

		public static string ToSqlFloat(double val) {
			// A fresh NumberFormatInfo with "." as decimal separator keeps the output independent
			// of the current culture, so 3.5 is written 3.5 and never 3,5.
			System.Globalization.NumberFormatInfo ni = new System.Globalization.NumberFormatInfo();
			ni.NumberDecimalSeparator = ".";
			return val.ToString(ni);
		}

		public static string ToSqlDecimal(decimal val) {
			System.Globalization.NumberFormatInfo ni = new System.Globalization.NumberFormatInfo();
			ni.NumberDecimalSeparator = ".";
			return val.ToString(ni);
		}


		
		public static string NullIfZero(int val) {
			return (val == 0) ? "null" : val.ToString();
		}
		
		public static string NullIfZero(long val) {
			return (val == 0) ? "null" : val.ToString();
		}
		
		//------------------------------------------------
		// ----- Fonctions de requêtes spécifiques à Firebird
		//------------------------------------------------
		public static string tableExists_sql(string tablename)
		{
			// N counts the column rows whose upper-cased relation name equals the upper-cased
			// tablename, so N greater than zero means at least one column row matched.
			return "select "+
				" count(*) as N "+
				"from rdb$relation_fields r " +
				" where upper(rdb$relation_name)=" + ToSQLString(tablename.ToUpper());
		}
		
		public static string fieldExistsInTable_sql(string tablename,string fieldname)
		{
			// The same count, narrowed to one column; both sides are upper-cased, so letter case
			// does not affect the match.
			return "select "+
				" count(*) as N "+
				"from rdb$relation_fields r " +
				" where upper(rdb$relation_name)=" + ToSQLString(tablename.ToUpper()) + " and upper(rdb$field_name) = " + ToSQLString(fieldname.ToUpper());
		}
	}
}
