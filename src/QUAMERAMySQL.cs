/*
 * Builds MySQL literal text from .NET values for concatenation into SQL statements. Strings are
 * escaped and single-quoted, floating values get four decimals with a dot, booleans become 1 or 0,
 * and non-positive ints become null. Dates become quoted yyyy-MM-dd text, optionally wrapped in
 * DATE().
 */
using System;

namespace QUAMERA
{
    public class QUAMERAMySQL
    {

        public const string C_Jour = "yyyy-MM-dd";
        public const string C_Jourheure = "yyyy-MM-dd HH:mm:ss";

        public static string quotedStr(string val)
        {
            // Uses QUAMERAString.addQuotes, not the addQuotes method of this class.
            return QUAMERAString.addQuotes(val);
        }
        public static string addQuotes(string val)
        {
            return "'" + val + "'";
        }

        static public string toSQL(int val)
        {
            // An int of 0 or below, e.g. -3, becomes the literal null rather than a number.
            return nullIfZeroOrLess(val);
        }

        static public string toSQL(float val)
        {
            // F4 gives four decimals, and replacing the comma keeps a dot under cultures that
            // write 2,5, so 2.5 becomes 2.5000.
            return val.ToString("F4").Replace(',', '.');
        }
        static public string toSQL(double val)
        {
            return val.ToString("F4").Replace(',', '.');
        }

            static public string toSQL(string val)
        {
            return toSQL(val, 0);
        }

     
        static public string toSQL(string val, int maxSize)
        {
            // Truncation happens before escaping, so the escaped result can exceed maxSize; a
            // maxSize of 0 or less means no limit.
            if ((maxSize > 0) && (val.Length > maxSize))
                    val = val.Substring(0, maxSize);

            // Backslashes are doubled first so that the backslashes added by the later
            // replacements are not doubled again.
            val = val.Replace("\\", "\\\\");
            val = val.Replace("'", "''");
            val = val.Replace("\0", "\\0");
            val = val.Replace("\x1a", "\\Z");

            return addQuotes(val);
        }

        static public string toSQL(bool val)
        {
            if (val == true)
                return "1";
            else
                return "0";
        }
        static public string nullIfZeroOrLess(int val)
        {
            if (val <= 0)
                return "null";
            else
                return val.ToString();
        }


        /// <summary>
        /// Same rule for 64-bit values.
        /// </summary>
        static public string nullIfZeroOrLess(Int64 val)
        {
            if (val <= 0)
                return "null";
            else
                return val.ToString();
        }

      


        #region gestion des dates

        static public string ToSQLJourCast(DateTime date_Time)
        {
            return (" DATE(" + quotedStr(date_Time.ToString(C_Jour)) + ") ");
        }

        static public string ToSQLJourCast(string fieldname)
        {
            return (" DATE(" + fieldname + ") ");
        }

        static public string ToSQLJourCastEgal(string fieldname,DateTime date_time)
        {
            return (" DATE(" + fieldname + ") = " + quotedStr(date_time.ToString(C_Jour)));
        }
        static public string ToSQLJour(DateTime date_Time)
        {
             return (quotedStr(date_Time.ToString(C_Jour)));
        }

        static public string ToSQLJourheure(DateTime date_Time)
        {
            return( quotedStr(date_Time.ToString(C_Jourheure))) ;
        }

        #endregion

    }
}
