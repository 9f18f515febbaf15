/*
 * Checks the text helpers against exact expected strings: IPv4 validation, SQL literal builders
 * for generic, Firebird and MySQL syntax, string cleanup and padding, currency parsing, and
 * division and rounding. Each test runs under the French culture that the constructor sets, and
 * Dispose restores the saved culture. Parallel test runs are disabled for the whole assembly
 * because several test classes change process-wide state, such as the console writer, the registry
 * and the shared wait dialog.
 */
using System;
using System.Globalization;
using System.Threading;
using QUAMERA;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace QUAMERA.Tests
{
    /// <summary>
    /// IPv4, generic SQL, Firebird, MySQL, string tools, math.
    /// </summary>
    public class FormatTests : IDisposable
    {
        /// <summary>
        /// This field is read before the constructor changes the culture. xUnit builds a new
        /// instance for each test, so each test saves and restores the culture on its own.
        /// </summary>
        private readonly CultureInfo culture = Thread.CurrentThread.CurrentCulture;
        /// <summary>
        /// This one moment is shared by the date assertions; its single-digit minutes and seconds
        /// check zero-padding, since 5 and 9 must come out as 05 and 09.
        /// </summary>
        private static readonly DateTime jour = new DateTime(2024, 12, 31, 14, 5, 9);

        public FormatTests()
        {
            // a comma culture: the SQL numbers must keep their '.'
            Thread.CurrentThread.CurrentCulture = new CultureInfo("fr-FR");
        }

        public void Dispose()
        {
            Thread.CurrentThread.CurrentCulture = culture;
        }

        [Fact]
        public void IsIPV4()
        {
            // 255 passes and 256 fails, so each part must lie in 0..255; three parts, an empty
            // part, letters and a minus sign are all refused.
            Assert.True(DMIIPAddress.isIPV4("192.168.0.255"));
            Assert.False(DMIIPAddress.isIPV4("192.168.0.256"));
            Assert.False(DMIIPAddress.isIPV4("192.168.0"));
            Assert.False(DMIIPAddress.isIPV4("192.168..1"));
            Assert.False(DMIIPAddress.isIPV4("a.b.c.d"));
            Assert.False(DMIIPAddress.isIPV4("1.2.3.-1"));
        }

        [Fact]
        public void DMISQLFormat_Literals()
        {
            // A quote inside the text is doubled, while null gives the bare word null with no
            // quotes around it.
            Assert.Equal("'O''Brien'", DMISQLFormat.toSQL("O'Brien"));
            Assert.Equal("null", DMISQLFormat.toSQL((string)null));
            Assert.Equal("null", DMISQLFormat.NullIfEmpty(""));
            Assert.Equal("'a'", DMISQLFormat.NullIfEmpty("a"));
            Assert.Equal("null", DMISQLFormat.NullIfZero(0));
            Assert.Equal("7", DMISQLFormat.NullIfZero(7));
            Assert.Equal("1", DMISQLFormat.boolToString(true));
            // Empty and null both turn the equality into an is-not-null test, and the trailing
            // space belongs to the expected text.
            Assert.Equal("f is not null ", DMISQLFormat.toSQLEgal_NotNull("f", ""));
            Assert.Equal("f is not null ", DMISQLFormat.toSQLEgal_NotNull("f", null));
            Assert.Equal("f = '5'", DMISQLFormat.toSQLEgal_NotNull("f", "5"));
        }

        [Fact]
        public void Firebird_Text()
        {
            Assert.Equal("'it''s'", QUAMERAFirebird.quotedStr("it's"));
            Assert.Equal("\"T\"", QUAMERAFirebird.addGuillemets("T"));
            Assert.Equal("'12-31-2024'", QUAMERAFirebird.ToSQLJour(jour));
            // The time-only form keeps the time of day but puts it on a fixed base day instead of
            // the moment's own day; the dates are written month-day-year.
            Assert.Equal("'12-30-1899 14:05:09'", QUAMERAFirebird.ToSQLHeure(jour));
            Assert.Equal("'14:05:09'", QUAMERAFirebird.ToSQLHeureSeule(jour));
            Assert.Equal("'12-31-2024 14:05:09'", QUAMERAFirebird.ToSQLJourHeure(jour));
            Assert.Equal(" cast('14:05:09' as time) ", QUAMERAFirebird.ToSQLHeureCast(jour));
            Assert.Equal(" cast(d as date) = cast('12-31-2024' as date) ", QUAMERAFirebird.ToSQLJourCastEgal("d", jour));
            // The decimal separator stays '.', although the French culture would write a comma.
            Assert.Equal("3.5", QUAMERAFirebird.ToSqlFloat(3.5));
            Assert.Equal("2.25", QUAMERAFirebird.ToSqlDecimal(2.25m));
            Assert.Equal("null", QUAMERAFirebird.NullIfZero(0L));
            Assert.Equal("null", QUAMERAFirebird.ToSQLIntNullIfZero(0));
            // The table name is upper-cased and compared with upper() of the stored name, so the
            // lookup ignores case; the double space after select is part of the expected text.
            Assert.Equal("select  count(*) as N from rdb$relation_fields r  where upper(rdb$relation_name)='CLIENT'",
                QUAMERAFirebird.tableExists_sql("client"));
            Assert.EndsWith("upper(rdb$relation_name)='CLIENT' and upper(rdb$field_name) = 'NOM'",
                QUAMERAFirebird.fieldExistsInTable_sql("client", "nom"));
        }

        [Fact]
        public void MySQL_Text()
        {
            // For MySQL, a backslash becomes two backslashes, a quote is doubled, NUL becomes \0
            // and the \x1a character becomes \Z.
            Assert.Equal("'a\\\\b''c\\0\\Z'", QUAMERAMySQL.toSQL("a\\b'c\0\x1a"));
            // The second argument truncates the text to that length, and 0 leaves it whole.
            Assert.Equal("'abc'", QUAMERAMySQL.toSQL("abcdef", 3));
            Assert.Equal("'abcdef'", QUAMERAMySQL.toSQL("abcdef", 0));
            // Integers of zero or below give null, while 4 stays 4.
            Assert.Equal("null", QUAMERAMySQL.toSQL(0));
            Assert.Equal("null", QUAMERAMySQL.toSQL(-3));
            Assert.Equal("4", QUAMERAMySQL.toSQL(4));
            Assert.Equal("null", QUAMERAMySQL.nullIfZeroOrLess(0L));
            // Here both float and double come out with four decimals, so 1.5 becomes 1.5000.
            Assert.Equal("1.5000", QUAMERAMySQL.toSQL(1.5f));
            Assert.Equal("2.2500", QUAMERAMySQL.toSQL(2.25));
            Assert.Equal("0", QUAMERAMySQL.toSQL(false));
            Assert.Equal("'2024-12-31'", QUAMERAMySQL.ToSQLJour(jour));
            Assert.Equal("'2024-12-31 14:05:09'", QUAMERAMySQL.ToSQLJourheure(jour));
            Assert.Equal(" DATE(d) = '2024-12-31'", QUAMERAMySQL.ToSQLJourCastEgal("d", jour));
        }

        [Fact]
        public void String_Tools()
        {
            Assert.Equal("\"a\"", QUAMERAString.addGuillemets("a"));
            // Text that is already wrapped in double quotes is not wrapped again, while empty text
            // still gets a pair.
            Assert.Equal("\"AA;BB\"", QUAMERAString.addGuillemets("\"AA;BB\""));
            Assert.Equal("\"\"", QUAMERAString.addGuillemets(""));
            // addQuotes adds only the missing closing quote to 'a, instead of wrapping the text in
            // a second pair.
            Assert.Equal("'a'", QUAMERAString.addQuotes("'a"));
            Assert.Equal("'a'", QUAMERAString.addComma("a"));
            Assert.Equal("ab", QUAMERAString.RemoveGuillemets("\"a\"b"));
            // Accented letters lose their accents and keep their case, but the Æ ligature is left
            // as it is.
            Assert.Equal("eacOU\u00c6", QUAMERAString.RemoveAccent("\u00e9\u00e0\u00e7\u00d4\u00dc\u00c6"));
            Assert.Equal("33123", QUAMERAString.DelNoNum("+33 1 23"));
            Assert.Equal("A1b", QUAMERAString.DelNoAlphaNum("A-1 b\u00e9"));
            Assert.Equal("A-1b", QUAMERAString.DelNoAlphaNum_Except("A-1 b", "-"));
            Assert.Equal("A-1b", QUAMERAString.DelNoAlphaNum_ExceptChar("A-1 b", '-'));
            Assert.Equal("0aF", QUAMERAString.DelNoHexa("0aFgz"));
            // The tab and DEL characters are dropped but the space is kept, and a null input comes
            // back as null.
            Assert.Equal("a b", QUAMERAString.delNoPrintChar("a\t b\x7f"));
            Assert.Null(QUAMERAString.delNoPrintChar(null));
            // Each non-printing character, space included, is shown as # followed by its decimal
            // code: space 32, tab 9 and DEL 127.
            Assert.Equal("a#32b#9#127", QUAMERAString.ShowNoPrintChar("a b\t\x7f"));
            Assert.Equal("00042", QUAMERAString.padLeftOrTrunc("42", 5, '0'));
            // When the text is too long, the leftmost characters are kept, so 123456 cut to 3
            // gives 123.
            Assert.Equal("123", QUAMERAString.padLeftOrTrunc("123456", 3));
            Assert.Equal("42   ", QUAMERAString.padRightOrTrunc("42", 5));
            // A null element adds nothing but keeps its separator, so three parts always give two
            // separators.
            Assert.Equal("a;;b", QUAMERAString.concat(new string[] { "a", null, "b" }, ';'));
            Assert.Equal("", QUAMERAString.concat(new string[0], ';'));
            // SubString takes a start and a length and stops at the end of the text instead of
            // throwing: start 4 with length 10 on six letters gives ef.
            Assert.Equal("cde", QUAMERAString.SubString("abcdef", 2, 3));
            Assert.Equal("ef", QUAMERAString.SubString("abcdef", 4, 10));
            Assert.Equal("abc", QUAMERAString.SubString("abc", 0, 5));
        }

        [Fact]
        public void StringToCurrency_TakesCommaOrPoint()
        {
            // Under fr-FR, both the comma and the point parse as 12.5.
            Assert.Equal(12.5f, QUAMERAString.StringToCurrency("12,5"));
            Assert.Equal(12.5f, QUAMERAString.StringToCurrency("12.5"));
            // The culture change made in the middle of the test is undone by Dispose.
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            Assert.Equal(12.5f, QUAMERAString.StringToCurrency("12.5"));
            Assert.Equal(3f, QUAMERAString.StringToCurrency("3"));
            Assert.Throws<FormatException>(() => QUAMERAString.StringToCurrency(""));
        }

        [Fact]
        public void Math_DivideAndRound()
        {
            Assert.Equal(0.25, QUAMERAMath.divide(1, 4));
            // Division by zero gives 0 instead of infinity or an exception.
            Assert.Equal(0, QUAMERAMath.divide(1, 0));
            Assert.Equal(2, QUAMERAMath.arrondiSup(1.1));
            // arrondiSup rounds toward positive infinity, so -1.9 gives -1.
            Assert.Equal(-1, QUAMERAMath.arrondiSup(-1.9));
            Assert.Equal(1, QUAMERAMath.arrondiInf(1.9));
            Assert.Equal(3, QUAMERAMath.arrondiProche(2.6));
            // 2.6 gives 3, while the tie at 2.5 goes down to 2.
            Assert.Equal(2, QUAMERAMath.arrondiProche(2.5));
        }
    }
}
