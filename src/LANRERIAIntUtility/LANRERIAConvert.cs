using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// Null-safe conversions used everywhere in the services: values read from data rows (DBNull), request
    /// strings and JSON. A value that does not convert gives the type's empty value, never an exception.
    /// Dates travel as text day first (dd/MM/yyyy HH:mm:ss), as the database reads them.
    /// </summary>
    public static partial class LANRERIAConvert
    {
        /// <summary>The date the database treats as "no date" (1 Jan 1900).</summary>
        public static readonly DateTime DBMinimumDate = new DateTime(1900, 1, 1);

        /// <summary>
        /// ToDateTimeString writes this format, and it is listed first in m_DateFormats, so any
        /// text it writes parses back to the same second through ToDateTimeFromString. HH is the
        /// 24-hour clock, and seconds are always written even when they are zero.
        /// </summary>
        public const string DateTimeFormat = "dd/MM/yyyy HH:mm:ss";

        /// <summary>
        /// Every slash, dash or dot form here reads the day before the month, and no month-first
        /// pattern is listed, so an ambiguous 03/04 followed by a year always means the third day
        /// of the fourth month. The d/M forms accept one-digit days and months, the hh...tt forms
        /// take a 12-hour clock with AM or PM, and the ISO forms ending in K accept a trailing Z or
        /// offset.
        /// </summary>
        private static readonly string[] m_DateFormats = new string[]
        {
            "dd/MM/yyyy HH:mm:ss", "dd/MM/yyyy H:mm:ss", "dd/MM/yyyy HH:mm", "dd/MM/yyyy hh:mm:ss tt", "dd/MM/yyyy",
            "d/M/yyyy HH:mm:ss", "d/M/yyyy H:mm:ss", "d/M/yyyy hh:mm:ss tt", "d/M/yyyy",
            "dd-MM-yyyy HH:mm:ss", "dd-MM-yyyy", "d-M-yyyy", "dd.MM.yyyy", "ddMMyyyy",
            "yyyy-MM-ddTHH:mm:ss", "yyyy-MM-ddTHH:mm:ss.fff", "yyyy-MM-ddTHH:mm:ssK", "yyyy-MM-ddTHH:mm:ss.fffK",
            "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd HH:mm:ss.fff", "yyyy-MM-dd", "yyyy/MM/dd HH:mm:ss", "yyyy/MM/dd",
            "dd-MMM-yyyy", "dd MMM yyyy", "dd-MMM-yyyy HH:mm:ss"
        };

        /// <summary>
        /// Both a plain null and the DBNull.Value that a data row cell holds for a database NULL
        /// count as empty. The converters test this first, so no Convert call ever sees them.
        /// </summary>
        private static bool IsNull(object value)
        {
            return value == null || value == DBNull.Value;
        }

        #region Simple types
        /// <summary>
        /// Dates go through ToDateTimeString, so they come out in DateTimeFormat and DBMinimumDate
        /// comes out as "". Everything else uses the invariant culture, so the double 1.5 gives
        /// "1.5" whatever the server's culture.
        /// </summary>
        public static string ToString(object value)
        {
            if (IsNull(value))
            {
                return string.Empty;
            }
            if (value is DateTime)
            {
                return ToDateTimeString(value);
            }
            // The ?? covers a type whose own ToString gives null, so callers always get a non-null
            // string.
            return Convert.ToString(value, CultureInfo.InvariantCulture) ?? string.Empty;
        }

        public static double ToDouble(object value)
        {
            if (IsNull(value))
            {
                return 0;
            }
            if (value is bool)
            {
                return (bool)value ? 1 : 0;
            }
            if (value is Enum)
            {
                return Convert.ToInt64(value);
            }
            if (value is IConvertible && !(value is string))
            {
                try
                {
                    return Convert.ToDouble(value, CultureInfo.InvariantCulture);
                }
                catch (Exception)
                {
                    return 0;
                }
            }
            // Commas are taken as thousands separators and dropped before parsing, so "1,234.50"
            // gives 1234.5 and "12,5" gives 125. NumberStyles.Any then also accepts surrounding
            // spaces, a sign, exponents and parentheses, so "(12)" gives -12. Text that still does
            // not parse gives 0.
            string strValue = Convert.ToString(value).Trim().Replace(",", "");
            double dValue;
            if (double.TryParse(strValue, NumberStyles.Any, CultureInfo.InvariantCulture, out dValue))
            {
                return dValue;
            }
            return 0;
        }

        public static int ToInt32(object value)
        {
            if (IsNull(value))
            {
                return 0;
            }
            if (value is int)
            {
                return (int)value;
            }
            if (value is Enum)
            {
                return Convert.ToInt32(value);
            }
            if (value is bool)
            {
                return (bool)value ? 1 : 0;
            }
            int iValue;
            if (int.TryParse(Convert.ToString(value, CultureInfo.InvariantCulture).Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out iValue))
            {
                return iValue;
            }
            // Out-of-range values give 0 rather than a clipped or wrapped number. "12.9" gives 12,
            // "-12.9" gives -12 and "1,000" gives 1000. A long 5000000000 fails int.TryParse, then
            // exceeds int.MaxValue as a double, so it gives 0.
            double dValue = ToDouble(value);
            if (dValue > int.MaxValue || dValue < int.MinValue)
            {
                return 0;
            }
            return (int)Math.Truncate(dValue);
        }

        /// <summary>
        /// Gives the same result as ToInt32 for every input.
        /// </summary>
        public static int ToInt(object value)
        {
            return ToInt32(value);
        }

        public static bool ToBoolean(object value)
        {
            if (IsNull(value))
            {
                return false;
            }
            if (value is bool)
            {
                return (bool)value;
            }
            string strValue = Convert.ToString(value, CultureInfo.InvariantCulture).Trim();
            if (string.Equals(strValue, "true", StringComparison.OrdinalIgnoreCase) || string.Equals(strValue, "yes", StringComparison.OrdinalIgnoreCase)
                || string.Equals(strValue, "y", StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
            return ToDouble(value) != 0;
        }

        public static Guid ToGuid(object value)
        {
            if (IsNull(value))
            {
                return Guid.Empty;
            }
            if (value is Guid)
            {
                return (Guid)value;
            }
            Guid gValue;
            // Surrounding spaces and single quotes are stripped first, so a GUID quoted as a SQL
            // literal still reads. Text that is no GUID gives Guid.Empty.
            if (Guid.TryParse(Convert.ToString(value).Trim().Trim('\''), out gValue))
            {
                return gValue;
            }
            return Guid.Empty;
        }

        /// <summary>
        /// T is expected to be an enum, because Enum.TryParse and Enum.ToObject reject other struct
        /// types. A name is matched ignoring case, and Enum.TryParse also takes numeric text, so
        /// "7" gives the value 7 whether or not a member has it.
        /// </summary>
        public static T ToEnum<T>(object value) where T : struct
        {
            if (IsNull(value))
            {
                return default(T);
            }
            if (value is T)
            {
                return (T)value;
            }
            T result;
            string strValue = ToString(value).Trim();
            if (Enum.TryParse<T>(strValue, true, out result))
            {
                return result;
            }
            // This line is reached for text that is neither a name nor a whole number. "2.9" gives
            // the value 2 through ToInt32's truncation, and text that is no number gives the
            // enum's zero value.
            return (T)Enum.ToObject(typeof(T), ToInt32(value));
        }
        #endregion

        #region Dates
        /// <summary>
        /// A null or DBNull gives DBMinimumDate, never DateTime.MinValue, so callers test against
        /// DBMinimumDate for "no date". A DateTime passes through with its Kind unchanged, and
        /// other values are read from their invariant text.
        /// </summary>
        public static DateTime ToDateTime(object value)
        {
            if (IsNull(value))
            {
                return DBMinimumDate;
            }
            if (value is DateTime)
            {
                return (DateTime)value;
            }
            return ToDateTimeFromString(Convert.ToString(value, CultureInfo.InvariantCulture));
        }

        /// <summary>Reads a date written day first (and the ISO forms); anything else gives DBMinimumDate.</summary>
        public static DateTime ToDateTimeFromString(string value)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                return DBMinimumDate;
            }
            DateTime dtValue;
            // The exact list is tried before any culture rules so that the day-first shapes win.
            // With the K forms, a trailing Z or offset makes the result the server's local time.
            if (DateTime.TryParseExact(value.Trim(), m_DateFormats, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out dtValue))
            {
                return dtValue;
            }
            // Shapes outside the list, such as a month name written in full, are still read day
            // first through the en-GB rules. Text that fits neither gives DBMinimumDate.
            if (DateTime.TryParse(value.Trim(), CultureInfo.GetCultureInfo("en-GB"), DateTimeStyles.AllowWhiteSpaces, out dtValue))
            {
                return dtValue;
            }
            return DBMinimumDate;
        }

        /// <summary>
        /// Only four date-only, day-first shapes are tried on the trimmed text, such as eight
        /// digits in ddMMyyyy order. Anything else falls back to the full list in
        /// ToDateTimeFromString, and null gives DBMinimumDate.
        /// </summary>
        public static DateTime ToDateTimeFrom_DDMMYYYY(object value)
        {
            string strValue = ToString(value).Trim();
            DateTime dtValue;
            if (DateTime.TryParseExact(strValue, new string[] { "ddMMyyyy", "dd/MM/yyyy", "dd-MM-yyyy", "dd.MM.yyyy" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out dtValue))
            {
                return dtValue;
            }
            return ToDateTimeFromString(strValue);
        }

        /// <summary>The date as the services send and store it: dd/MM/yyyy HH:mm:ss; no date gives "".</summary>
        public static string ToDateTimeString(object value)
        {
            if (IsNull(value))
            {
                return string.Empty;
            }
            // Text values are parsed and written again, so any accepted shape, ISO included, goes
            // out in DateTimeFormat.
            DateTime dtValue = value is DateTime ? (DateTime)value : ToDateTimeFromString(Convert.ToString(value, CultureInfo.InvariantCulture));
            // Both the database's "no date" and DateTime.MinValue become "", so neither is written
            // as a real date. The test is an exact match, so a sentinel day that carries a time
            // part still prints.
            if (dtValue == DBMinimumDate || dtValue == DateTime.MinValue)
            {
                return string.Empty;
            }
            return dtValue.ToString(DateTimeFormat, CultureInfo.InvariantCulture);
        }

        /// <summary>The date as the GST network writes it: dd/MM/yyyy.</summary>
        public static string ToDateTimeStringGSTN(object value)
        {
            // This goes through ToDateTime, so null, DBNull and text that does not parse all give
            // "". The time of day is dropped.
            DateTime dtValue = ToDateTime(value);
            if (dtValue == DBMinimumDate || dtValue == DateTime.MinValue)
            {
                return string.Empty;
            }
            return dtValue.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);
        }

        /// <summary>The date in ISO form (yyyy-MM-ddTHH:mm:ss), as outside APIs take it.</summary>
        public static string ToABDateTimeString(object value)
        {
            // The date is written without fraction or offset, whatever the value's Kind.
            DateTime dtValue = ToDateTime(value);
            if (dtValue == DBMinimumDate || dtValue == DateTime.MinValue)
            {
                return string.Empty;
            }
            return dtValue.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);
        }

        /// <summary>The date alone, dd/MM/yyyy; no date gives "".</summary>
        public static string ToDateString(object value)
        {
            // Gives the same output as ToDateTimeStringGSTN for every input.
            DateTime dtValue = ToDateTime(value);
            if (dtValue == DBMinimumDate || dtValue == DateTime.MinValue)
            {
                return string.Empty;
            }
            return dtValue.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);
        }

        public static DateTime ToDateTime_DayStart(object value)
        {
            // Null gives DBMinimumDate itself, which the date writers still print as "".
            return ToDateTime(value).Date;
        }

        public static DateTime ToDateTime_DayEnd(object value)
        {
            // Gives 23:59:59 with zero milliseconds on the value's day. For a null value this is
            // DBMinimumDate's day at 23:59:59, which no longer equals DBMinimumDate, so the
            // writers print it as a real date.
            return ToDateTime(value).Date.AddDays(1).AddSeconds(-1);
        }

        /// <summary>
        /// The invariant culture gives English names, so 3 gives "March", or "Mar" when shortName
        /// is true. Months outside 1 to 12 give "".
        /// </summary>
        public static string GetMonthName(int month, bool shortName)
        {
            if (month < 1 || month > 12)
            {
                return string.Empty;
            }
            return shortName ? CultureInfo.InvariantCulture.DateTimeFormat.GetAbbreviatedMonthName(month) : CultureInfo.InvariantCulture.DateTimeFormat.GetMonthName(month);
        }

        public static int GetWeekNumber(DateTime date)
        {
            // Weeks start on Monday, and week 1 is the first week with at least four of its days
            // in the new year. So the first days of January can fall in week 52 or 53 of the year
            // before.
            return CultureInfo.InvariantCulture.Calendar.GetWeekOfYear(date, CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday);
        }
        #endregion

        #region Strings
        /// <summary>
        /// A null value counts as "", and a length of 0 or less gives "". A value shorter than the
        /// length comes back whole: "ABCDE" with 3 gives "ABC", and with 9 gives "ABCDE".
        /// </summary>
        public static string LeftString(string value, int length)
        {
            value = value ?? string.Empty;
            if (length <= 0)
            {
                return string.Empty;
            }
            return value.Length <= length ? value : value.Substring(0, length);
        }

        /// <summary>
        /// Takes characters from the end, so "ABCDE" with 2 gives "DE".
        /// </summary>
        public static string RightString(string value, int length)
        {
            value = value ?? string.Empty;
            if (length <= 0)
            {
                return string.Empty;
            }
            return value.Length <= length ? value : value.Substring(value.Length - length);
        }

        /// <summary>The first letter of each word, at most maxLength of them (0 = all).</summary>
        public static string GetFirstChOfEachWord(string value, int maxLength)
        {
            StringBuilder sb = new StringBuilder();
            // Words are split on space, tab, hyphen, underscore and dot, and empty pieces are
            // dropped, so "sales-tax  invoice" gives "STI".
            foreach (string word in (value ?? string.Empty).Split(new char[] { ' ', '\t', '-', '_', '.' }, StringSplitOptions.RemoveEmptyEntries))
            {
                sb.Append(word[0]);
                // The limit is checked after each letter is added, so maxLength 2 on "a b c" gives
                // "AB". A maxLength of 0 or less takes every word.
                if (maxLength > 0 && sb.Length >= maxLength)
                {
                    break;
                }
            }
            // ToUpper without arguments uses the current culture.
            return sb.ToString().ToUpper();
        }

        /// <summary>Drops the non-printing control characters (line breaks and tabs stay); every printable character stays.</summary>
        public static string RemoveSpecialSymbols(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return string.Empty;
            }
            StringBuilder sb = new StringBuilder();
            foreach (char ch in value)
            {
                // Control characters that are also white space (tab, line feed, carriage return
                // and the like) stay, so line structure survives. A bell character is dropped.
                if (!char.IsControl(ch) || char.IsWhiteSpace(ch))
                {
                    sb.Append(ch);
                }
            }
            return sb.ToString();
        }

        /// <summary>Turns symbols that arrive encoded (HTML entities, escaped line breaks) back into the symbols.</summary>
        public static string ApplySpecialSymbol(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return string.Empty;
            }
            // HTML entities are decoded first, so "&amp;" becomes "&". Then the literal letters
            // u000du000a, the code points of CR and LF written without backslashes, become a real
            // line break, even when they arrived entity-encoded.
            return System.Net.WebUtility.HtmlDecode(value).Replace("u000du000a", "\r\n");
        }

        /// <summary>One-way digest of a password (SHA-256, hex), as UserMaster.Password holds it.</summary>
        public static string EncryptString(string value)
        {
            using (SHA256 sha = SHA256.Create())
            {
                // A null value is hashed as "", and text is hashed as UTF-8 bytes, so the same
                // password always gives the same digest. The result is 64 lowercase hex
                // characters. A stored digest is therefore compared with the digest of the typed
                // password, letter case included.
                byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(value ?? string.Empty));
                return string.Concat(hash.Select(b => b.ToString("x2")));
            }
        }

        /// <summary>
        /// A byte array is encoded as it is. Any other value is first written through ToString, so
        /// dates follow DateTimeFormat, and is then encoded as UTF-8: "AB" gives "QUI=". Null or
        /// DBNull gives "".
        /// </summary>
        public static string ToBase64String(object value)
        {
            byte[] bytes = value as byte[];
            if (bytes == null)
            {
                return IsNull(value) ? string.Empty : Convert.ToBase64String(Encoding.UTF8.GetBytes(ToString(value)));
            }
            return Convert.ToBase64String(bytes);
        }

        /// <summary>A trace line in the day's log file.</summary>
        public static void TempLog(string message)
        {
            LANRERIAMessageLogger.LogMessage("TempLog", message, System.Diagnostics.EventLogEntryType.Information, true);
        }

        /// <summary>
        /// A plain cast with no check, so any int gives a value of the enum whether or not a member
        /// has that number.
        /// </summary>
        public static FCAIntUtility.FCAMenuMaster IntToMenuMaster(int value)
        {
            return (FCAIntUtility.FCAMenuMaster)value;
        }
        #endregion

        #region Amounts
        /// <summary>Rounds half away from zero to the given number of decimals.</summary>
        public static double ToLANRERIARound(double value, int decimals = 2)
        {
            // Math.Round accepts only 0 to 15 decimals and throws outside that range, so the count
            // is clamped first. Midpoints round away from zero: 2.5 with 0 decimals gives 3, -2.5
            // gives -3, and 0.125 with 2 decimals gives 0.13.
            if (decimals < 0)
            {
                decimals = 0;
            }
            if (decimals > 15)
            {
                decimals = 15;
            }
            return Math.Round(value, decimals, MidpointRounding.AwayFromZero);
        }

        /// <summary>An amount in the transaction currency, in the base currency (amount times rate).</summary>
        public static double ToBaseCurrency(double amount, double conversionRate)
        {
            // A rate of 0 counts as unset and leaves the amount as it is. 100 at rate 80 gives
            // 8000; at rate 0 it gives 100.
            if (conversionRate == 0)
            {
                return amount;
            }
            return amount * conversionRate;
        }

        /// <summary>An amount in the base currency, in the transaction currency (amount over rate).</summary>
        public static double ToTransCurrency(double amount, double conversionRate, Guid currencyID)
        {
            // A rate of 0 or 1 returns the amount unchanged, which also keeps a division by zero
            // out. 8000 at rate 80 gives 100; at rate 0 it gives 8000.
            if (conversionRate == 0 || conversionRate == 1)
            {
                return amount;
            }
            return amount / conversionRate;
        }

        /// <summary>A rate in the transaction currency, rounded to the item's rate decimals.</summary>
        public static double ToRate(object rateDecimals, double rate, double conversionRate, Guid currencyID)
        {
            // The decimal count is read through ToInt32, and 0, a negative value or a missing
            // value gives 2. A rate of 1000 at conversion rate 3 with 4 decimals gives 333.3333.
            int iDecimals = ToInt32(rateDecimals);
            if (iDecimals <= 0)
            {
                iDecimals = 2;
            }
            return ToLANRERIARound(ToTransCurrency(rate, conversionRate, currencyID), iDecimals);
        }
        #endregion

        #region JSON and data sets
        public static string ClassToJson(object value)
        {
            // Uses Json.NET's default settings, so null gives the text "null".
            return JsonConvert.SerializeObject(value);
        }

        public static object JsonToClass(Type type, string json)
        {
            if (string.IsNullOrWhiteSpace(json))
            {
                return null;
            }
            // Malformed JSON, or JSON that does not fit the type, is logged under this method's
            // name and gives null, as blank text does. Callers therefore check for null and cast
            // the result.
            try
            {
                return JsonConvert.DeserializeObject(json, type);
            }
            catch (Exception ex)
            {
                LANRERIAMessageLogger.LogMessageException("LANRERIAConvert.JsonToClass", ex, true);
                return null;
            }
        }

        public static dynamic JsonToDynamicObject(string json)
        {
            if (string.IsNullOrWhiteSpace(json))
            {
                return null;
            }
            // Gives a JObject, JArray or plain value from Json.NET. Unlike JsonToClass, malformed
            // JSON throws from here.
            return JsonConvert.DeserializeObject(json);
        }

        public static string DataTableToJSon(DataTable table)
        {
            if (table == null)
            {
                // A null table gives "" rather than "null". Json.NET writes a table as an array of
                // row objects keyed by column name.
                return string.Empty;
            }
            return JsonConvert.SerializeObject(table);
        }

        public static DataTable JsonToDataTable(string json)
        {
            if (string.IsNullOrWhiteSpace(json))
            {
                return new DataTable();
            }
            // The table types a column from its first row (a whole number gives Int64) and rounds later values into
            // that type, so the numbers of a column that holds text in any row are read as text, and the whole numbers
            // of a column that holds a fraction in any row are read as doubles.
            JArray rows = JsonConvert.DeserializeObject(json) as JArray;
            if (rows == null)
            {
                // JSON that is not an array, such as a single object, goes straight to Json.NET's
                // DataTable reading without the type adjustments below.
                return JsonConvert.DeserializeObject<DataTable>(json) ?? new DataTable();
            }
            // Cells from every row are gathered so that each column's type is decided over all
            // rows, not just the first. Items that are not objects are skipped, and column names
            // match ignoring case.
            List<JProperty> cells = rows.OfType<JObject>().SelectMany(row => row.Properties()).ToList();
            HashSet<string> texts = new HashSet<string>(cells.Where(cell => cell.Value.Type == JTokenType.String).Select(cell => cell.Name), StringComparer.OrdinalIgnoreCase);
            foreach (JProperty cell in cells.Where(cell => (cell.Value.Type == JTokenType.Integer || cell.Value.Type == JTokenType.Float) && texts.Contains(cell.Name)))
            {
                // A number's JSON text becomes the string, so 5 in a column that holds "abc" in
                // another row becomes "5".
                cell.Value = new JValue((string)cell.Value);
            }
            // This set is built after the text pass, so a column already turned to text holds no
            // fractions. For example, rows {"qty":1} and {"qty":2.5} make qty a fraction column,
            // so 1 becomes 1.0 and the table types qty as double.
            HashSet<string> fractions = new HashSet<string>(cells.Where(cell => cell.Value.Type == JTokenType.Float).Select(cell => cell.Name), StringComparer.OrdinalIgnoreCase);
            foreach (JProperty cell in cells.Where(cell => cell.Value.Type == JTokenType.Integer && fractions.Contains(cell.Name)))
            {
                cell.Value = new JValue((double)cell.Value);
            }
            return rows.ToObject<DataTable>() ?? new DataTable();
        }

        public static DataSet RowsToDataSet(DataRow[] rows)
        {
            // Null or no rows gives a data set holding no table, so callers check the table count
            // before reading Tables[0].
            DataSet ds = new DataSet("LANRERIADataSet");
            if (rows == null || rows.Length == 0)
            {
                return ds;
            }
            // Clone copies only the schema of the first row's table. ImportRow then copies each
            // row's values and state into it, leaving the source rows where they are. Every row is
            // expected to have that table's columns.
            DataTable table = rows[0].Table.Clone();
            foreach (DataRow row in rows)
            {
                table.ImportRow(row);
            }
            ds.Tables.Add(table);
            return ds;
        }

        /// <summary>The data set as XML, with its schema when asked.</summary>
        public static string DataSetToString(DataSet ds, bool withSchema)
        {
            if (ds == null)
            {
                return string.Empty;
            }
            using (StringWriter sw = new StringWriter())
            {
                // With WriteSchema the column types travel inline, so ReadXml on the other side
                // rebuilds them. IgnoreSchema writes only the data, which a reader without the
                // schema sees as text.
                ds.WriteXml(sw, withSchema ? XmlWriteMode.WriteSchema : XmlWriteMode.IgnoreSchema);
                return sw.ToString();
            }
        }

        /// <summary>
        /// Adds the schema's tables and columns to the given set, or to a new set when ds is null,
        /// and returns that set, so callers use the return value. Blank schema text leaves the set
        /// as it is.
        /// </summary>
        public static DataSet ReadSchemaIntoDataSet(string xmlSchema, DataSet ds)
        {
            if (ds == null)
            {
                ds = new DataSet();
            }
            if (string.IsNullOrWhiteSpace(xmlSchema))
            {
                return ds;
            }
            using (StringReader sr = new StringReader(xmlSchema))
            {
                ds.ReadXmlSchema(sr);
            }
            return ds;
        }
        #endregion

        #region Files
        /// <summary>
        /// Reads a file; when maxLength is above 0 and the file is longer, nothing is read and isFileSizeExceeded is set.
        /// </summary>
        public static byte[] FileToByteArray(string filePath, int maxLength, out bool isFileSizeExceeded)
        {
            // The flag is set before any return so that every path assigns it. Null with false
            // means no path or no file; null with true means the file is too large.
            isFileSizeExceeded = false;
            if (string.IsNullOrWhiteSpace(filePath) || !File.Exists(filePath))
            {
                return null;
            }
            FileInfo info = new FileInfo(filePath);
            // The size comes from FileInfo before anything is read, so an oversized file is never
            // loaded. A maxLength of 0 or less means no limit. A 2,000,000-byte file with
            // maxLength 1,048,576 gives null and sets the flag to true.
            if (maxLength > 0 && info.Length > maxLength)
            {
                isFileSizeExceeded = true;
                return null;
            }
            return File.ReadAllBytes(filePath);
        }

        /// <summary>The stream's bytes from its start.</summary>
        public static byte[] MemoryStreamToByteArray(Stream stream)
        {
            if (stream == null)
            {
                return null;
            }
            MemoryStream memoryStream = stream as MemoryStream;
            if (memoryStream != null)
            {
                // ToArray copies the whole content whatever the Position, so the caller's position
                // does not matter here.
                return memoryStream.ToArray();
            }
            // Other seekable streams are rewound first, while a stream that cannot seek is copied
            // from where it stands. The stream is not disposed and is left at its end.
            if (stream.CanSeek)
            {
                stream.Position = 0;
            }
            using (MemoryStream copy = new MemoryStream())
            {
                stream.CopyTo(copy);
                return copy.ToArray();
            }
        }

        /// <summary>A small (at most 120 pixels) PNG copy of an image; bytes that are no image come back as they are.</summary>
        public static byte[] ToImageThumbnailArray(byte[] image)
        {
            if (image == null || image.Length == 0)
            {
                // Null and empty arrays come back unchanged.
                return image;
            }
            try
            {
                using (MemoryStream input = new MemoryStream(image))
                using (System.Drawing.Image img = System.Drawing.Image.FromStream(input))
                {
                    // The longer side is scaled to 120 pixels and never above its original size. A
                    // 600×300 image gives scale 0.2 and a 120×60 thumbnail, while a 50×40 image
                    // keeps its size but is still written as PNG.
                    double scale = Math.Min(1.0, 120.0 / Math.Max(img.Width, img.Height));
                    // Truncation can give 0 for a very thin image, so each side is at least 1
                    // pixel: 1200×5 gives 120×1.
                    int width = Math.Max(1, (int)(img.Width * scale));
                    int height = Math.Max(1, (int)(img.Height * scale));
                    using (System.Drawing.Image thumb = new System.Drawing.Bitmap(img, width, height))
                    using (MemoryStream output = new MemoryStream())
                    {
                        thumb.Save(output, System.Drawing.Imaging.ImageFormat.Png);
                        return output.ToArray();
                    }
                }
            }
            catch (Exception)
            {
                // Any failure, such as bytes that are no image, returns the input, so the result
                // alone does not show whether a thumbnail was made.
                return image;
            }
        }
        #endregion
    }
}
