/*
 * Turns SQL templates into query text for SQL Server or MySQL, whichever FCADBQueries.DatabaseMode
 * selects, and maps menu entries to table and column names. BuildQuery picks the get or set
 * template and rewrites each argument by type: dates become engine-specific text, strings are
 * trimmed or quote-escaped, and booleans become integers. It then fills the placeholders with
 * string.Format and expands the LANRERIA_QUERY_FORMAT* tokens through ValidateQueryData and the
 * Format*ForDB helpers. Last, each COMMA_SEPERATED_IN_PARAMETERSn token becomes a call to a
 * server-side list function, and the raw list values go back to the caller through inSearchParams.
 * GetTableName and GetLogDBName are separate lookups that return a table, detail table, ID column,
 * quantity column or log database name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using System.Data.SqlClient;
using System.Data.Sql;
using System.Text.RegularExpressions;
using static System.String;


namespace SyreZa
{
    /// <summary>
    /// Only static members and no fields, so nothing is kept between calls. The query-building
    /// methods read FCADBQueries.DatabaseMode every time they run, so changing that mode between
    /// two calls changes the dialect of the next query. GetTableName and GetLogDBName do not depend
    /// on the mode.
    /// </summary>
    public class LANRERIAQueryUtility
    {
        /// <summary>
        /// Same day-first order that BuildQuery writes for SQL Server: 5 March 2024 09:07:03
        /// becomes 05/03/2024 09:07:03. The MySQL branches build year-first text by hand instead.
        /// </summary>
        public const string DB_DATE_TIME_FORMAT = "dd/MM/yyyy HH:mm:ss";

        /// <summary>
        /// Builds the query.
        /// </summary>
        /// <param name="setQueryString">The set query string.</param>
        /// <param name="getQueryString">The get query string.</param>
        /// <param name="inSearchParams">The in search parameters.</param>
        /// <param name="objParameters">The object parameters.</param>
        /// <returns></returns>
        public static string BuildQuery(string setQueryString, string getQueryString, out string[] inSearchParams, params object[] objParameters)
        {
            // strQuery is the result. It stays empty on every failure path, so an empty return
            // means no query could be built.
            string strQuery = string.Empty;
            string strTempQuery = string.Empty;
            // True only when the set template is chosen. It later turns on trimming of string
            // arguments and integer conversion of booleans. Get templates skip both.
            bool bolIsSetQuery = false;

            // An out parameter must be assigned on every path. The early returns below leave it
            // null, while any run that reaches the IN-list step replaces it with an array, which
            // is empty when the template has no IN tokens.
            inSearchParams = null;

            // Both templates are null, empty or only whitespace, so there is nothing to build. The
            // error is logged and the empty result returned.
            if (string.IsNullOrWhiteSpace(setQueryString) && string.IsNullOrWhiteSpace(getQueryString))
            {
                LANRERIAIntUtility.LANRERIAMessageLogger.LogMessage("LANRERIAQueryUtility.BuildQuery", "Error in Building query, both query type are None", EventLogEntryType.Error, false, "");

                return strQuery;
            }
            else
            {
                // The get template wins whenever it has text, and the set template is used only
                // when the get template is blank. If both are passed, the get query is built and
                // the set template is ignored, including its trimming and boolean rules.
                if (!string.IsNullOrWhiteSpace(getQueryString))
                {
                    strTempQuery = getQueryString;
                }
                else
                {
                    strTempQuery = setQueryString;
                    bolIsSetQuery = true;
                }

                if (string.IsNullOrWhiteSpace(strTempQuery))
                {
                    return string.Empty;
                }

                // A placeholder is an opening brace, digits, then anything up to the nearest
                // closing brace, so {0}, {1:D2} and {12} all match. The lookbehind rejects a brace
                // preceded by another brace, and the lookahead rejects one followed by a brace, so
                // doubled braces are not counted as placeholders.
                int intNoOfParameters = Regex.Matches(strTempQuery, @"(?<!\{)\{([0-9]+).*?\}(?!})").Count;
                int intNoOfInParameters = Regex.Matches(strTempQuery, @"COMMA_SEPERATED_IN_PARAMETERS").Count;

                // The same pattern is matched again so repeats can be dropped. For example, '{0}
                // and {0} or {1}' gives three matches but only two distinct texts.
                MatchCollection getColleciton = Regex.Matches(strTempQuery, @"(?<!\{)\{([0-9]+).*?\}(?!})");

                List<string> lstParamCodes = new List<string>();

                for (int count = 0; count < getColleciton.Count; count++)
                {
                    // Duplicates are judged by exact text, so {0} and {0:D2} count as two distinct
                    // placeholders even though both read argument 0.
                    if (lstParamCodes.Contains(getColleciton[count].Value))
                    {
                        continue;
                    }

                    lstParamCodes.Add(getColleciton[count].Value);
                }

                // intNoOfParameters now holds the number of distinct placeholder texts. It also
                // marks where the IN-list arguments begin in objParameters. With two placeholders,
                // objParameters[0] and [1] feed string.Format, and objParameters[2] onward feed
                // COMMA_SEPERATED_IN_PARAMETERS0, 1 and so on.
                intNoOfParameters = lstParamCodes.Count;
                // IN-list tokens are plain words with a number suffix, such as
                // COMMA_SEPERATED_IN_PARAMETERS0. They contain no braces, so string.Format passes
                // them through unchanged and they are swapped for server text after formatting.
                getColleciton = Regex.Matches(strTempQuery, @"COMMA_SEPERATED_IN_PARAMETERS[0-9]+");

                // The list is reused to collect distinct IN tokens. The placeholder count was
                // already saved, so clearing it loses nothing.
                lstParamCodes.Clear();

                for (int count = 0; count < getColleciton.Count; count++)
                {
                    if (lstParamCodes.Contains(getColleciton[count].Value))
                    {
                        continue;
                    }

                    lstParamCodes.Add(getColleciton[count].Value);
                }

                // The replacement loop at the end rebuilds token names from 0 up to this count
                // minus one. Tokens must therefore be numbered from 0 without gaps. A template
                // using only ...0 and ...2 counts 2, so the loop looks for ...0 and ...1, and ...2
                // is left in the text.
                intNoOfInParameters = lstParamCodes.Count;

                // The total number of arguments the template expects, regular placeholders plus IN
                // lists. For example, '{0}', '{1}' and one IN token give 3.
                int intTotalParameterCount = intNoOfParameters + intNoOfInParameters;

                if (intTotalParameterCount != 0 && objParameters == null && objParameters.Count() != intTotalParameterCount)
                {
                    return string.Empty;
                }
                // Arguments are rewritten in place before formatting. When a caller passes an
                // array to the params parameter, rather than separate values, that same array
                // comes back changed: dates become text or null, and strings may be trimmed or
                // escaped.
                if (objParameters != null)
                {
                    int intParamCount = objParameters.Count();
                    for (int intIndex = 0; intIndex < intParamCount; intIndex++)
                    {
                        // A null argument is left as it is. string.Format renders null as an empty
                        // string, so '{0}' becomes '' in the query.
                        if (objParameters[intIndex] == null)
                        {
                        }
                        else if (objParameters[intIndex].GetType() == typeof(System.DateTime))
                        {
                            // The type test compares exact types, so only a boxed DateTime reaches
                            // this branch. Other types, such as int or decimal, skip every branch
                            // and are formatted by string.Format with the current culture.
                            DateTime dtPara = (DateTime)objParameters[intIndex];

                            // DBMinimumDate and DateTime.MinValue both mean no date. The argument
                            // becomes null and, like any null, is rendered as empty text by
                            // string.Format.
                            if (dtPara == LANRERIAIntUtility.LANRERIAConvert.DBMinimumDate || dtPara == DateTime.MinValue)
                            {
                                objParameters[intIndex] = null;
                            }
                            else
                            {
                                // The date is written as text in the active engine's order. For 5
                                // March 2024 09:07:03, SQL Server gets 05/03/2024 09:07:03 and
                                // MySQL gets 2024-03-05 09:07:03. If the mode is neither engine,
                                // the DateTime is left for string.Format, which uses the current
                                // culture.
                                if (FCADBQueries.DatabaseMode == LANRERIAIntUtility.LANRERIADatabaseMode.MSSQL)
                                {
                                    // Day, month, hour, minute and second are padded to two digits
                                    // with D2, and the year is written unpadded. The result has
                                    // the shape described by DB_DATE_TIME_FORMAT.
                                    objParameters[intIndex] = dtPara.Day.ToString("D2") + "/" + dtPara.Month.ToString("D2") + "/" + dtPara.Year.ToString() + " " + dtPara.Hour.ToString("D2") + ":" + dtPara.Minute.ToString("D2") + ":" + dtPara.Second.ToString("D2");
                                }
                                else if (FCADBQueries.DatabaseMode == LANRERIAIntUtility.LANRERIADatabaseMode.MySQL)
                                {
                                    // Year first with dashes and a 24-hour time, the form MySQL
                                    // accepts as a datetime literal when the template puts the
                                    // placeholder inside quotes.
                                    objParameters[intIndex] = dtPara.Year.ToString() + "-" + dtPara.Month.ToString("D2") + "-" + dtPara.Day.ToString("D2") + " " + dtPara.Hour.ToString("D2") + ":" + dtPara.Minute.ToString("D2") + ":" + dtPara.Second.ToString("D2");
                                }

                            }
                        }
                        else if (objParameters[intIndex].GetType() == typeof(System.String))
                        {
                            string strParameter = objParameters[intIndex].ToString();

                            // Set queries trim surrounding whitespace before the value is stored.
                            // Get queries keep it, so a search value of ' abc ' stays padded.
                            if (bolIsSetQuery)
                            {
                                strParameter = strParameter.Trim();
                            }

                            // Only regular placeholders are escaped, that is, arguments whose
                            // position is below intNoOfParameters. IN-list values go into
                            // inSearchParams instead. The argument's position is used as the
                            // placeholder number, which matches because string.Format maps {n} to
                            // objParameters[n]. A bare {n} is treated as caller-built SQL and left
                            // alone.
                            if (intIndex < intNoOfParameters && IsQuotedPlaceholder(strTempQuery, intIndex))
                            {
                                // For example, O'Brien in '{0}' becomes O''Brien, so the query
                                // reads 'O''Brien'.
                                strParameter = EscapeStringLiteral(strParameter);
                            }

                            // The result is written back even when nothing changed, so later steps
                            // see the same string that string.Format inserts.
                            objParameters[intIndex] = strParameter;
                        }
                        else if (objParameters[intIndex].GetType() == typeof(System.Boolean))
                        {
                            // Only set queries convert booleans, using LANRERIAConvert.ToInt32, so
                            // the value goes into the SQL as an integer. Get queries keep the
                            // bool, which string.Format writes as True or False.
                            if (bolIsSetQuery)
                            {
                                objParameters[intIndex] = LANRERIAIntUtility.LANRERIAConvert.ToInt32(objParameters[intIndex]);
                            }
                        }
                    }

                    try
                    {
                        // string.Format throws FormatException when a placeholder index is past
                        // the end of the array, such as {2} with two arguments, or when braces are
                        // unbalanced. The catch below logs the message and strQuery stays empty.
                        strQuery = Format(strTempQuery, objParameters);
                    }
                    catch (Exception excpError)
                    {
                        // Only the message is logged. The method carries on with an empty
                        // strQuery: token expansion returns it unchanged, and the IN-list loop
                        // still fills inSearchParams before the empty string is returned.
                        LANRERIAIntUtility.LANRERIAMessageLogger.LogMessage("LANRERIAQueryUtility.BuildQuery", excpError.Message, EventLogEntryType.Error, false, "");
                    }
                }
                else
                {
                    // Without an argument array the template is used as written, so any {n}
                    // placeholder stays in the text.
                    strQuery = strTempQuery;
                }

                // Token expansion runs after string.Format, so the text inside
                // LANRERIA_QUERY_FORMATDATE(...) and the other tokens is the already substituted
                // argument. Each call handles one token kind and returns the text unchanged when
                // that kind is absent, so the order of these four calls matters only when tokens
                // are nested.
                strQuery = ValidateQueryData(strQuery, "LANRERIA_QUERY_FORMATUNIQUEID");
                strQuery = ValidateQueryData(strQuery, "LANRERIA_QUERY_FORMATNUMBER");
                strQuery = ValidateQueryData(strQuery, "LANRERIA_QUERY_FORMATDATE");
                strQuery = ValidateQueryData(strQuery, "LANRERIA_QUERY_FORMATTIME");

                // One slot per distinct IN token. The loop below fills it from the highest index
                // down.
                inSearchParams = new string[intNoOfInParameters];

                // The loop runs from the highest number down because
                // COMMA_SEPERATED_IN_PARAMETERS1 is a prefix of COMMA_SEPERATED_IN_PARAMETERS10.
                // Replacing 1 first would turn the ten token into the server text for 1 followed
                // by a stray 0. Counting down replaces 10 before 1.
                for (int count = intNoOfInParameters - 1; count >= 0; count--)
                {
                    string strParamName = "COMMA_SEPERATED_IN_PARAMETERS" + count.ToString();
                    // For count 0 the token becomes (Select * From
                    // LANRERIA_QUERY_SERVER_IN_FUNCTION_HANDLER(@LANRERIA_QUERY_SERVER_COMMA_SEPERATED_LIST0)).
                    // The list itself is not written into the SQL; it must be supplied as that
                    // named parameter, and inSearchParams[0] carries its value.
                    string strServerParamName = "(Select * From LANRERIA_QUERY_SERVER_IN_FUNCTION_HANDLER(@LANRERIA_QUERY_SERVER_COMMA_SEPERATED_LIST" + count.ToString() + "))";

                    // IN arguments come after the regular ones, so with two placeholders list 0 is
                    // objParameters[2]. The value is converted to text but never quote-escaped,
                    // because it reaches the server as a parameter and not inside the SQL text.
                    inSearchParams[count] = LANRERIAIntUtility.LANRERIAConvert.ToString(objParameters[intNoOfParameters + count]);

                    // The server text contains no COMMA_SEPERATED_IN_PARAMETERS word, so a later,
                    // lower-numbered pass cannot match inside text this pass inserted.
                    strQuery = strQuery.Replace(strParamName, strServerParamName);
                }

                // Example, SQL Server: the get template Where Name = '{0}' And ID In
                // COMMA_SEPERATED_IN_PARAMETERS0 with arguments O'Brien and 1,2 returns Where Name
                // = 'O''Brien' And ID In (Select * From
                // LANRERIA_QUERY_SERVER_IN_FUNCTION_HANDLER(@LANRERIA_QUERY_SERVER_COMMA_SEPERATED_LIST0)),
                // and inSearchParams holds the text of 1,2.
                return strQuery;
            }
        }

        /// <summary>
        /// Escapes a text value for use inside a quoted SQL string literal.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        private static string EscapeStringLiteral(string value)
        {
            // MySQL treats a backslash inside a string literal as an escape character, so
            // backslashes are doubled first. SQL Server does not, so only quotes are doubled
            // there. Under MySQL, C:\temp\it's becomes C:\\temp\\it''s.
            if (FCADBQueries.DatabaseMode == LANRERIAIntUtility.LANRERIADatabaseMode.MySQL)
            {
                value = value.Replace("\\", "\\\\");
            }

            // Doubling each single quote keeps the value inside its literal on both engines: it's
            // becomes it''s.
            return value.Replace("'", "''");
        }

        /// <summary>
        /// A placeholder written inside a string literal ('{0}', '%{0}%') takes a value, whose quotes are doubled; a
        /// bare one ({0}) takes a piece of SQL the caller built (a filter), which goes in as it is.
        /// </summary>
        private static bool IsQuotedPlaceholder(string query, int index)
        {
            // Matches placeholder n, with an optional :format part, when a quote or percent sign
            // touches it on either side. For n = 0, '{0}', '%{0}%' and '{0:D2}' count as quoted,
            // while a bare {0} and ' {0} ' with spaces inside the quotes do not. The closing brace
            // in the pattern stops {0} from matching {01}. If n appears both quoted and bare, this
            // returns true, and the escaped value fills both places.
            return Regex.IsMatch(query, @"['%]\{" + index + @"(:[^}]*)?\}|\{" + index + @"(:[^}]*)?\}['%]");
        }

        /// <summary>
        /// Validates the query data.
        /// </summary>
        /// <param name="inputString">The input string.</param>
        /// <param name="functionToValidate">The function to validate.</param>
        /// <returns></returns>
        /// <exception cref="System.Exception">Invalid data</exception>
        private static string ValidateQueryData(string inputString, string functionToValidate)
        {
            // Most queries carry none of the tokens, so they return here unchanged before any
            // regex is built.
            if (!inputString.Contains(functionToValidate))
            {
                return inputString;
            }

            // Reached only after Contains found the token. An empty function name also passes
            // Contains, because every string contains the empty string, and is rejected here with
            // an exception.
            if (IsNullOrWhiteSpace(inputString) || IsNullOrWhiteSpace(functionToValidate))
            {
                throw new Exception("Invalid data");
            }

            string str = inputString;
            Regex regEx = null;

            // Each token gets a pattern that captures the text between its parentheses into group
            // Two. The capture is lazy and stops at the first closing parenthesis, so an argument
            // that itself contains one is cut short: LANRERIA_QUERY_FORMATNUMBER(ABS(5)) captures
            // ABS(5, and the final parenthesis stays in the query.
            if (String.Compare(functionToValidate, "LANRERIA_QUERY_FORMATUNIQUEID") == 0)
            {
                regEx = new Regex(@"LANRERIA_QUERY_FORMATUNIQUEID\((?<Two>.*?)\)");
            }
            else if (String.Compare(functionToValidate, "LANRERIA_QUERY_FORMATNUMBER") == 0)
            {
                regEx = new Regex(@"LANRERIA_QUERY_FORMATNUMBER\((?<Two>.*?)\)");
            }
            else if (String.Compare(functionToValidate, "LANRERIA_QUERY_FORMATDATE") == 0)
            {
                regEx = new Regex(@"LANRERIA_QUERY_FORMATDATE\((?<Two>.*?)\)");
            }
            else if (String.Compare(functionToValidate, "LANRERIA_QUERY_FORMATTIME") == 0)
            {
                regEx = new Regex(@"LANRERIA_QUERY_FORMATTIME\((?<Two>.*?)\)");
            }
            else
            {
                // Any other name throws, and BuildQuery does not catch it. BuildQuery's four calls
                // pass only the names handled above.
                throw new Exception("Invalid data");
            }

            // Matches are found once, on the text before any replacement. The loop uses them only
            // for their captured argument, while each replacement targets whichever occurrence
            // comes first in the current text.
            MatchCollection matches = regEx.Matches(str);

            // One pass per original occurrence. Two FORMATDATE tokens give two passes, each
            // formatting its own argument.
            for (int intMatch = 0; intMatch < matches.Count; intMatch++)
            {
                String strNewValue = string.Empty;

                if (String.Compare(functionToValidate, "LANRERIA_QUERY_FORMATUNIQUEID") == 0)
                {
                    // Groups[1] is the named group Two, because a pattern with no unnamed groups
                    // numbers its first named group 1. The Group object itself is passed to the
                    // formatter, which reads it through LANRERIAConvert.ToString.
                    strNewValue = LANRERIAIntUtility.LANRERIAConvert.ToString(FormatUniqueIDForDB(matches[intMatch].Groups[1]));
                }
                else if (String.Compare(functionToValidate, "LANRERIA_QUERY_FORMATNUMBER") == 0)
                {
                    // FormatNumberForDB returns the Group itself when its text parses as a double,
                    // so the replacement is that same text. Unparsable or empty text becomes 0.
                    strNewValue = LANRERIAIntUtility.LANRERIAConvert.ToString(FormatNumberForDB(matches[intMatch].Groups[1]));
                }
                else if (String.Compare(functionToValidate, "LANRERIA_QUERY_FORMATTIME") == 0)
                {
                    // The TIME token keeps the time of day. The DATE branch below drops it for SQL
                    // Server.
                    strNewValue = LANRERIAIntUtility.LANRERIAConvert.ToString(FormatDateTimeForDB(matches[intMatch].Groups[1]));
                }
                else if (String.Compare(functionToValidate, "LANRERIA_QUERY_FORMATDATE") == 0)
                {
                    strNewValue = LANRERIAIntUtility.LANRERIAConvert.ToString(FormatDateForDB(matches[intMatch].Groups[1]));
                }

                // A blank result leaves the token in place. The date formatters return an empty
                // string when DatabaseMode is neither engine, so the token then reaches the
                // database as written.
                if (!IsNullOrWhiteSpace(strNewValue))
                {
                    // A count of 1, starting at the first current match, replaces exactly that
                    // occurrence. Earlier occurrences are already gone, so the first one left is
                    // the one whose argument was formatted in this pass. This pairing of matches
                    // to occurrences holds as long as every earlier pass replaced its token.
                    str = regEx.Replace(str, strNewValue, 1, regEx.Matches(str)[0].Index);
                }
            }
            // Example: Qty > LANRERIA_QUERY_FORMATNUMBER(12) becomes Qty > 12, and
            // LANRERIA_QUERY_FORMATNUMBER(x) becomes 0.
            return str;
        }

        /// <summary>
        /// Formats the date time for database.
        /// </summary>
        /// <param name="Value">The value.</param>
        /// <returns></returns>
        public static object FormatDateTimeForDB(Object Value)
        {
            // Works from the text form of Value, whatever its type.
            String strValue = LANRERIAIntUtility.LANRERIAConvert.ToString(Value);

            // Blank text, or text containing 1753 anywhere, gives the unquoted SQL keyword Null
            // instead of a date literal.
            if (IsNullOrWhiteSpace(strValue) || strValue.Contains("1753"))
            {
                return "Null";
            }

            // Value now holds the text with single quotes removed. The checks below read strValue,
            // which still has any quotes.
            Value = strValue.Replace("'", "");

            // DBMinimumDate doubles as a not-parsed-yet marker: the general parser below runs only
            // while temPDate still equals it.
            DateTime temPDate = LANRERIAIntUtility.LANRERIAConvert.DBMinimumDate;

            // Fast path for year-first text of exactly 19 characters, the yyyy-MM-dd HH:mm:ss form
            // BuildQuery writes for MySQL. The first dash-separated part must be at least 1000, so
            // a day-first value such as 05-03-2024 10:30:15 fails the test and goes to the general
            // parser.
            if (strValue.Contains("-") && strValue.Length == 19)
            {
                if (LANRERIAIntUtility.LANRERIAConvert.ToInt32(strValue.Split('-')[0]) >= 1000)
                {
                    // LeftString with 10 and RightString with 8 cut out the date and the time. The
                    // date piece is split on dashes and the time piece on colons.
                    String[] getDatePart = LANRERIAIntUtility.LANRERIAConvert.LeftString(strValue, 10).Split('-');

                    int intDay = LANRERIAIntUtility.LANRERIAConvert.ToInt32(getDatePart[0]);
                    int intMonth = LANRERIAIntUtility.LANRERIAConvert.ToInt32(getDatePart[1]);
                    int intYear = LANRERIAIntUtility.LANRERIAConvert.ToInt32(getDatePart[2]);

                    getDatePart = LANRERIAIntUtility.LANRERIAConvert.RightString(strValue, 8).Split(':');

                    int intHour = LANRERIAIntUtility.LANRERIAConvert.ToInt32(getDatePart[0]);
                    int intMinute = LANRERIAIntUtility.LANRERIAConvert.ToInt32(getDatePart[1]);
                    int intSecond = LANRERIAIntUtility.LANRERIAConvert.ToInt32(getDatePart[2]);

                    // DateTime takes year, month, day in that order, so the pieces go in as they
                    // appear in the text. For 2024-03-05 10:30:15, intDay holds 2024, intMonth 3
                    // and intYear 5, giving 5 March 2024 10:30:15. An out-of-range piece makes the
                    // constructor throw ArgumentOutOfRangeException, and nothing here catches it.
                    temPDate = new DateTime(intDay, intMonth, intYear, intHour, intMinute, intSecond);
                }
            }

            // Text that missed the fast path, such as 05/03/2024 10:30:15, is handed to
            // LANRERIAConvert.ToDateTimeFromString through the string branch.
            if (temPDate == LANRERIAIntUtility.LANRERIAConvert.DBMinimumDate)
            {
                if (Value.GetType() == typeof(System.DateTime))
                {
                    temPDate = (Value == null) ? LANRERIAIntUtility.LANRERIAConvert.DBMinimumDate : (DateTime)Value;
                }
                else if (Value.GetType() == typeof(System.String))
                {
                    temPDate = (Value == null) ? LANRERIAIntUtility.LANRERIAConvert.DBMinimumDate : LANRERIAIntUtility.LANRERIAConvert.ToDateTimeFromString(strValue);
                }
            }

            // Both no-date markers give the unquoted Null, so the value goes into the SQL as NULL
            // rather than as a minimum date.
            if (temPDate == LANRERIAIntUtility.LANRERIAConvert.DBMinimumDate || temPDate == DateTime.MinValue)
                return "Null";

            string strFormatedDate = "";

            // SQL Server: convert with style 103 reads the text as day/month/year, so 05/03/2024
            // means 5 March whatever the server's language. The result is
            // convert(datetime,'05/03/2024 10:30:15',103).
            if (FCADBQueries.DatabaseMode == LANRERIAIntUtility.LANRERIADatabaseMode.MSSQL)
            {
                strFormatedDate = temPDate.Day.ToString("D2") + "/" + temPDate.Month.ToString("D2") + "/" + temPDate.Year + " " + temPDate.Hour.ToString("D2") + ":" + temPDate.Minute.ToString("D2") + ":" + temPDate.Second.ToString("D2");
                strFormatedDate = "convert(datetime,'" + strFormatedDate + "',103)";
            }
            else if (FCADBQueries.DatabaseMode == LANRERIAIntUtility.LANRERIADatabaseMode.MySQL)
            {
                // MySQL: a quoted year-first literal, '2024-03-05 10:30:15'.
                strFormatedDate = "'" + temPDate.Year + "-" + temPDate.Month.ToString("D2") + "-" + temPDate.Day.ToString("D2") + " " + temPDate.Hour.ToString("D2") + ":" + temPDate.Minute.ToString("D2") + ":" + temPDate.Second.ToString("D2") + "'";
            }

            // Empty when DatabaseMode is neither engine. ValidateQueryData then leaves the token
            // unreplaced.
            return strFormatedDate;
        }

        /// <summary>
        /// Formats the date for database.
        /// </summary>
        /// <param name="Value">The value.</param>
        /// <returns></returns>
        public static object FormatDateForDB(Object Value)
        {
            // Parses exactly as FormatDateTimeForDB does. Only the no-date logging and the SQL
            // Server output differ.
            String strValue = LANRERIAIntUtility.LANRERIAConvert.ToString(Value);

            // Blank text, or text containing 1753 anywhere, gives the unquoted Null straight away,
            // without the TempLog entry written further down.
            if (IsNullOrWhiteSpace(strValue) || strValue.Contains("1753"))
            {
                return "Null";
            }

            Value = strValue.Replace("'", "");

            DateTime temPDate = LANRERIAIntUtility.LANRERIAConvert.DBMinimumDate;

            // The same 19-character, year-first fast path, with the same rule that the first part
            // must be at least 1000.
            if (strValue.Contains("-") && strValue.Length == 19)
            {
                if (LANRERIAIntUtility.LANRERIAConvert.ToInt32(strValue.Split('-')[0]) >= 1000)
                {
                    String[] getDatePart = LANRERIAIntUtility.LANRERIAConvert.LeftString(strValue, 10).Split('-');

                    int intDay = LANRERIAIntUtility.LANRERIAConvert.ToInt32(getDatePart[0]);
                    int intMonth = LANRERIAIntUtility.LANRERIAConvert.ToInt32(getDatePart[1]);
                    int intYear = LANRERIAIntUtility.LANRERIAConvert.ToInt32(getDatePart[2]);

                    getDatePart = LANRERIAIntUtility.LANRERIAConvert.RightString(strValue, 8).Split(':');

                    int intHour = LANRERIAIntUtility.LANRERIAConvert.ToInt32(getDatePart[0]);
                    int intMinute = LANRERIAIntUtility.LANRERIAConvert.ToInt32(getDatePart[1]);
                    int intSecond = LANRERIAIntUtility.LANRERIAConvert.ToInt32(getDatePart[2]);

                    // As above, the pieces reach the constructor in year, month, day order, and an
                    // impossible date throws here.
                    temPDate = new DateTime(intDay, intMonth, intYear, intHour, intMinute, intSecond);
                }
            }

            // Only text that missed the fast path goes to LANRERIAConvert.ToDateTimeFromString.
            if (temPDate == LANRERIAIntUtility.LANRERIAConvert.DBMinimumDate)
            {
                if (Value.GetType() == typeof(System.DateTime))
                {
                    temPDate = (Value == null) ? LANRERIAIntUtility.LANRERIAConvert.DBMinimumDate : (DateTime)Value;
                }
                else if (Value.GetType() == typeof(System.String))
                {
                    temPDate = (Value == null) ? LANRERIAIntUtility.LANRERIAConvert.DBMinimumDate : LANRERIAIntUtility.LANRERIAConvert.ToDateTimeFromString(strValue);
                }
            }

            if (temPDate == LANRERIAIntUtility.LANRERIAConvert.DBMinimumDate || temPDate == DateTime.MinValue)
            {
                // Records the rejected text through TempLog before returning Null.
                // FormatDateTimeForDB returns Null without any such record.
                LANRERIAIntUtility.LANRERIAConvert.TempLog("FormatDateForDB: " + strValue);
                return "Null";
            }

            string strFormatedDate = "";

            if (FCADBQueries.DatabaseMode == LANRERIAIntUtility.LANRERIADatabaseMode.MSSQL)
            {
                strFormatedDate = temPDate.Day.ToString("D2") + "/" + temPDate.Month.ToString("D2") + "/" + temPDate.Year + " " + temPDate.Hour.ToString("D2") + ":" + temPDate.Minute.ToString("D2") + ":" + temPDate.Second.ToString("D2");
                // DateDiff(D,0,x) counts whole days from day zero, and DateAdd(D,0,...) turns that
                // count back into a datetime. This drops the time, so 05/03/2024 10:30:15 becomes
                // 5 March 2024 00:00:00.
                strFormatedDate = "DateAdd(D,0,DateDiff(D,0,convert(datetime,'" + strFormatedDate + "',103)))";
            }
            else if (FCADBQueries.DatabaseMode == LANRERIAIntUtility.LANRERIADatabaseMode.MySQL)
            {
                // For MySQL the literal keeps the time of day, giving the same text
                // FormatDateTimeForDB produces.
                strFormatedDate = "'" + temPDate.Year + "-" + temPDate.Month.ToString("D2") + "-" + temPDate.Day.ToString("D2") + " " + temPDate.Hour.ToString("D2") + ":" + temPDate.Minute.ToString("D2") + ":" + temPDate.Second.ToString("D2") + "'";
            }

            // Empty when DatabaseMode is neither engine, which makes ValidateQueryData keep the
            // token.
            return strFormatedDate;
        }

        /// <summary>
        /// Formats the unique identifier for database.
        /// </summary>
        /// <param name="IDValue">The identifier value.</param>
        /// <returns></returns>
        private static object FormatUniqueIDForDB(object IDValue)
        {
            // Null input gives the SQL keyword Null, unquoted.
            if (IDValue == null)
            {
                return "Null";
            }

            // Validating Null
            string strIDValue = LANRERIAIntUtility.LANRERIAConvert.ToString(IDValue);
            // Blank text, or text whose LANRERIAConvert.ToGuid result equals Guid.Empty, also
            // gives Null.
            if (IsNullOrWhiteSpace(strIDValue) || LANRERIAIntUtility.LANRERIAConvert.ToGuid(strIDValue) == Guid.Empty)
            {
                return "Null";
            }

            // Validating for GUID
            Guid DummyGuid;
            // The D format requires 32 hex digits in 8-4-4-4-12 groups separated by hyphens.
            // Braced, parenthesised or unhyphenated forms fail here and give Null.
            if (!Guid.TryParseExact(strIDValue, "D", out DummyGuid))
            {
                return "Null";
            }

            IDValue = strIDValue.Replace("'", "");

            // The result is a quoted literal including the quotes, for example
            // '3f2504e0-4f89-11d3-9a0c-0305e82c3301', so the template must not add quotes of its
            // own around the token.
            return "'" + LANRERIAIntUtility.LANRERIAConvert.ToString(IDValue).Trim() + "'";
        }

        /// <summary>
        /// Formats the number for database.
        /// </summary>
        /// <param name="Value">The value.</param>
        /// <returns></returns>
        public static object FormatNumberForDB(object Value)
        {
            // Null gives 0, so the SQL still has a number in that position.
            if (Value == null)
            {
                return 0;
            }
            double dblNumber = 0;
            // double.TryParse uses the current culture and is used only as a check; the parsed
            // number itself is discarded. Text that fails, including empty text, gives 0.
            if (!double.TryParse(LANRERIAIntUtility.LANRERIAConvert.ToString(Value), out dblNumber))
            {
                return 0;
            }
            // The original object is returned rather than the parsed double, so the value reaches
            // the SQL as written: 12 stays 12 and 1e3 stays 1e3.
            return Value;
        }

        /// <summary>
        /// Gets the name of the log database.
        /// </summary>
        /// <param name="SeperateDBForLog">The seperate database for log.</param>
        /// <param name="dbName">Name of the database.</param>
        /// <returns></returns>
        public static string GetLogDBName(string dbName, LANRERIAIntUtility.LANRERIAYesNo SeperateDBForLog)
        {
            // Only Yes adds the suffix; any other value returns the name unchanged. For example,
            // Sales with Yes gives Sales_Log.
            if (SeperateDBForLog == LANRERIAIntUtility.LANRERIAYesNo.Yes)
            {
                dbName = dbName + "_Log";
            }
            return dbName;
        }

        /// <summary>
        /// Gets the name of the table.
        /// </summary>
        /// <param name="EntryType">Type of the entry.</param>
        /// <param name="RetrievalInfoType">Type of the retrieval information.</param>
        /// <returns></returns>
        public static string GetTableName(LANRERIAIntUtility.LANRERIAMenuMaster EntryType, LANRERIAIntUtility.LANRERIARetrievalInfoType RetrievalInfoType = LANRERIAIntUtility.LANRERIARetrievalInfoType.Table)
        {
            // None returns an empty string at once, before the HDR remapping and without a log
            // entry.
            if (EntryType == LANRERIAIntUtility.LANRERIAMenuMaster.None)
            {
                return "";
            }
            // The header (HDR) of a document is its main table.
            if (RetrievalInfoType == LANRERIAIntUtility.LANRERIARetrievalInfoType.HDR)
            {
                // After this step, a caller asking for HDR gets the same answer as a caller asking
                // for Table in every case below.
                RetrievalInfoType = LANRERIAIntUtility.LANRERIARetrievalInfoType.Table;
            }

            // Three kinds of case follow. A plain return gives the same name for every
            // RetrievalInfoType. A nested switch answers Table, DetailTable, GetID and sometimes
            // GetQuantity. A ternary answers one type and gives an empty string for the rest. A
            // nested switch that finds no matching type reaches break and falls to the log at the
            // end.
            switch (EntryType)
            {
                case LANRERIAIntUtility.LANRERIAMenuMaster.FinancialTransaction:
                    // GeneralTransaction further down maps to the same header table.
                    return "EtTransactionMaster";

                case LANRERIAIntUtility.LANRERIAMenuMaster.BillingSetup:
                    return "ConBillingSetup";

                case LANRERIAIntUtility.LANRERIAMenuMaster.DailyCurrencyConversionRateConfig:
                    return "MstCurrencyRate";

                case LANRERIAIntUtility.LANRERIAMenuMaster.CompanyConfig:
                    // A plain return, so even a DetailTable or GetID request gets the company
                    // table name.
                    return "CompanyMaster";

                case LANRERIAIntUtility.LANRERIAMenuMaster.ItemAttributeConfig:
                    // The three scoped ItemAttributeConfig entries near the end of the switch map
                    // to this same table.
                    return "MstItemAttribute";

                case LANRERIAIntUtility.LANRERIAMenuMaster.AuthorizationAuthorityOverride:
                    return "ConAuthorizationAuthorityOverride";

                case LANRERIAIntUtility.LANRERIAMenuMaster.AuthorizationGroupConfig:
                    return "ConAuthorizationGroup";

                // Two enum members name the same division table, and both answer every retrieval
                // type alike.
                case LANRERIAIntUtility.LANRERIAMenuMaster.DivisionConfig:
                case LANRERIAIntUtility.LANRERIAMenuMaster.DIVISION:
                    return "MstDivision";

                // A long list of small lookup entries sharing one table, answered the same for
                // every retrieval type. A second group near the end of the switch also returns
                // MstCommon.
                case LANRERIAIntUtility.LANRERIAMenuMaster.CommonConfig:
                case LANRERIAIntUtility.LANRERIAMenuMaster.HSNCodeMaster:
                case LANRERIAIntUtility.LANRERIAMenuMaster.FunctionMaster:
                case LANRERIAIntUtility.LANRERIAMenuMaster.ProductGroupMaster:
                case LANRERIAIntUtility.LANRERIAMenuMaster.CustomerGroup:
                case LANRERIAIntUtility.LANRERIAMenuMaster.SupplierGroup:
                case LANRERIAIntUtility.LANRERIAMenuMaster.OtherPartyGroup:
                case LANRERIAIntUtility.LANRERIAMenuMaster.Program:
                case LANRERIAIntUtility.LANRERIAMenuMaster.ESIZoneMaster:
                case LANRERIAIntUtility.LANRERIAMenuMaster.ESIDivisionMaster:
                case LANRERIAIntUtility.LANRERIAMenuMaster.ReligionMaster:
                case LANRERIAIntUtility.LANRERIAMenuMaster.EmpCasteMaster:
                case LANRERIAIntUtility.LANRERIAMenuMaster.MaritalStatus:
                case LANRERIAIntUtility.LANRERIAMenuMaster.ModeOfTravel:
                case LANRERIAIntUtility.LANRERIAMenuMaster.EmpStateMaster:
                case LANRERIAIntUtility.LANRERIAMenuMaster.EmpNationMaster:
                case LANRERIAIntUtility.LANRERIAMenuMaster.EmpZoneMaster:
                case LANRERIAIntUtility.LANRERIAMenuMaster.EmpDivisionMaster:
                case LANRERIAIntUtility.LANRERIAMenuMaster.EmpFunctionMaster:
                case LANRERIAIntUtility.LANRERIAMenuMaster.EmpResidentSt:
                case LANRERIAIntUtility.LANRERIAMenuMaster.EmpFacility:
                case LANRERIAIntUtility.LANRERIAMenuMaster.EmpAttendType:
                case LANRERIAIntUtility.LANRERIAMenuMaster.BloodGroup:
                case LANRERIAIntUtility.LANRERIAMenuMaster.JobGroup:
                case LANRERIAIntUtility.LANRERIAMenuMaster.BranchType:
                case LANRERIAIntUtility.LANRERIAMenuMaster.PenaltyTypeMaster:
                case LANRERIAIntUtility.LANRERIAMenuMaster.FieldSalesPerson:
                case LANRERIAIntUtility.LANRERIAMenuMaster.FA_GenCategory:
                case LANRERIAIntUtility.LANRERIAMenuMaster.FA_BFlowCategory:
                case LANRERIAIntUtility.LANRERIAMenuMaster.FA_AccessCategory:
                case LANRERIAIntUtility.LANRERIAMenuMaster.BarCoding:
                case LANRERIAIntUtility.LANRERIAMenuMaster.BusinessType:
                case LANRERIAIntUtility.LANRERIAMenuMaster.FiscalYear:
                case LANRERIAIntUtility.LANRERIAMenuMaster.Industry:
                case LANRERIAIntUtility.LANRERIAMenuMaster.FA_AssetStatus:
                case LANRERIAIntUtility.LANRERIAMenuMaster.EmployeeType:
                case LANRERIAIntUtility.LANRERIAMenuMaster.AssetMaster:
                case LANRERIAIntUtility.LANRERIAMenuMaster.Region:
                case LANRERIAIntUtility.LANRERIAMenuMaster.Route:
                case LANRERIAIntUtility.LANRERIAMenuMaster.UnitOfMeasure:
                case LANRERIAIntUtility.LANRERIAMenuMaster.Brand:
                case LANRERIAIntUtility.LANRERIAMenuMaster.EmpHierarchy:
                case LANRERIAIntUtility.LANRERIAMenuMaster.FitmentType:
                case LANRERIAIntUtility.LANRERIAMenuMaster.VehicleCategory:
                case LANRERIAIntUtility.LANRERIAMenuMaster.VehiclePStatus:
                case LANRERIAIntUtility.LANRERIAMenuMaster.VehicleOwner:
                case LANRERIAIntUtility.LANRERIAMenuMaster.JobCategory:
                case LANRERIAIntUtility.LANRERIAMenuMaster.ServiceCenter:
                case LANRERIAIntUtility.LANRERIAMenuMaster.ExecutionType:
                case LANRERIAIntUtility.LANRERIAMenuMaster.ECardType:
                case LANRERIAIntUtility.LANRERIAMenuMaster.AMCMaster:
                case LANRERIAIntUtility.LANRERIAMenuMaster.VehicleMake:
                case LANRERIAIntUtility.LANRERIAMenuMaster.VehicleModel:
                case LANRERIAIntUtility.LANRERIAMenuMaster.VehicleColor:
                case LANRERIAIntUtility.LANRERIAMenuMaster.FuelType:
                case LANRERIAIntUtility.LANRERIAMenuMaster.ServiceType:
                case LANRERIAIntUtility.LANRERIAMenuMaster.InsuranceCompany:
                    return "MstCommon";

                case LANRERIAIntUtility.LANRERIAMenuMaster.EmailSMSConfig:
                    return "ConCommServerConfig";

                case LANRERIAIntUtility.LANRERIAMenuMaster.UserConfig:
                    return "UserMaster";

                case LANRERIAIntUtility.LANRERIAMenuMaster.UserShortcutConfig:
                    return "UserShortCutKey";

                case LANRERIAIntUtility.LANRERIAMenuMaster.GridFieldConfig:
                    return "ConUIGridColumn";

                case LANRERIAIntUtility.LANRERIAMenuMaster.CompanyPeriodConfig:
                    return "CompanyPeriod";

                case LANRERIAIntUtility.LANRERIAMenuMaster.MobileCuttingPositionSetup:
                    return "ConMobileDeviceData";

                case LANRERIAIntUtility.LANRERIAMenuMaster.OfflineBriefcaseConfig:
                    return "ConBriefcaseConfig";

                case LANRERIAIntUtility.LANRERIAMenuMaster.AutoNumbersFormat:
                    // A plain return: every retrieval type gets this table name for
                    // AutoNumbersFormat.
                    return "PayConSalaryStructure";

                case LANRERIAIntUtility.LANRERIAMenuMaster.ReportOrFormatAccessConfig:
                    return "ConReportFormatRestriction";

                case LANRERIAIntUtility.LANRERIAMenuMaster.UDFGroupUserMapping:
                    // UDFGroupUserMapping is the only entry here mapped to MapCommon.
                    return "MapCommon";

                // The three security-deposit entries share one table for every retrieval type.
                case LANRERIAIntUtility.LANRERIAMenuMaster.LCOSecurityDepositCollection:
                case LANRERIAIntUtility.LANRERIAMenuMaster.LCOSecurityDepositTransfer:
                case LANRERIAIntUtility.LANRERIAMenuMaster.LCOSecurityDepositRepay:
                    return "EtLCOSecurityDeposite";

                case LANRERIAIntUtility.LANRERIAMenuMaster.MobilePacking:
                    return "MobPrdMstMobileTestingStages";

                case LANRERIAIntUtility.LANRERIAMenuMaster.LCORequestCreation:
                case LANRERIAIntUtility.LANRERIAMenuMaster.LCOReceivedAcceptance:
                case LANRERIAIntUtility.LANRERIAMenuMaster.LCOAcknowledgement:
                case LANRERIAIntUtility.LANRERIAMenuMaster.LCOReMarkingTransfer:
                    // The four LCO request entries share header, detail, ID column VID and
                    // quantity column Qty. Any other type, such as GetMaster, finds no case and
                    // breaks out.
                    switch (RetrievalInfoType)
                    {
                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.Table:
                            return "EtLCORequest";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.DetailTable:
                            return "EtLCORequestDetail";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.GetID:
                            return "VID";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.GetQuantity:
                            return "Qty";
                    }
                    // break leaves the outer switch, so the known entry still ends at the Menu Not
                    // found log and an empty return.
                    break;

                case LANRERIAIntUtility.LANRERIAMenuMaster.FabricOrderTransit:
                    return "EtOrderLogisctRequest";

                case LANRERIAIntUtility.LANRERIAMenuMaster.LCOMaterialInward:
                case LANRERIAIntUtility.LANRERIAMenuMaster.LCOMaterialOutward:
                case LANRERIAIntUtility.LANRERIAMenuMaster.LCOSubProduction:
                case LANRERIAIntUtility.LANRERIAMenuMaster.LCOBranchOrderTransferInvoice:
                case LANRERIAIntUtility.LANRERIAMenuMaster.LCOProductionMaterial:
                case LANRERIAIntUtility.LANRERIAMenuMaster.LCOMaterialTransfer:
                    // The LCO material entries use the LCO receipt and issue tables with StockQty
                    // as the quantity column, the same column names as the non-LCO material group
                    // further down.
                    switch (RetrievalInfoType)
                    {
                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.Table:
                            return "EtLCOMaterialReceiptIssue";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.DetailTable:
                            return "EtLCOMaterialReceiptIssueDetail";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.GetID:
                            return "VID";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.GetQuantity:
                            return "StockQty";
                    }
                    break;

                case LANRERIAIntUtility.LANRERIAMenuMaster.OnlineJournalVoucher:
                case LANRERIAIntUtility.LANRERIAMenuMaster.OnlineDebitCreditVoucher:
                    // The online vouchers share the journal voucher tables with the ReceiptVoucher
                    // group further down. There is no GetQuantity case, so a quantity request
                    // breaks to the log.
                    switch (RetrievalInfoType)
                    {
                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.Table:
                            return "EtJournalVoucher";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.DetailTable:
                            return "EtJournalVoucherDetail";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.GetID:
                            return "VID";
                    }
                    break;

                // Five branch and warehouse entries share one table for every retrieval type.
                case LANRERIAIntUtility.LANRERIAMenuMaster.BranchWarehouseConfig:
                case LANRERIAIntUtility.LANRERIAMenuMaster.BranchConfig:
                case LANRERIAIntUtility.LANRERIAMenuMaster.BRANCH:
                case LANRERIAIntUtility.LANRERIAMenuMaster.GODOWN:
                case LANRERIAIntUtility.LANRERIAMenuMaster.BranchMaster:
                    return "MstBranchWarehouse";

                case LANRERIAIntUtility.LANRERIAMenuMaster.EmployeePerquisiteClaim:
                    // Header, detail and VID only; GetQuantity and GetMaster break to the log.
                    switch (RetrievalInfoType)
                    {
                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.Table:
                            return "PayEtEmployeePerquisiteClaim";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.DetailTable:
                            return "PayEtEmployeePerquisiteClaimDetail";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.GetID:
                            return "VID";
                    }
                    break;

                case LANRERIAIntUtility.LANRERIAMenuMaster.MeetingExpenseRequest:
                    // Meeting expenses answer the same three types as the perquisite claim above.
                    switch (RetrievalInfoType)
                    {
                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.Table:
                            return "EtMeetingExpense";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.DetailTable:
                            return "EtMeetingExpenseDetail";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.GetID:
                            return "VID";
                    }
                    break;

                case LANRERIAIntUtility.LANRERIAMenuMaster.StorageTankIssue:
                    // StorageTankIssue and StorageTankConfig below use different tables for every
                    // retrieval type.
                    return "EtStorageTank";

                case LANRERIAIntUtility.LANRERIAMenuMaster.StorageTankConfig:
                    return "MstStorageTank";

                case LANRERIAIntUtility.LANRERIAMenuMaster.CuttingInwardSetup:
                    // The quantity column here is QCQty, unlike the Qty or StockQty columns in
                    // other groups.
                    switch (RetrievalInfoType)
                    {
                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.Table:
                            return "EtInternalQualityChecking";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.DetailTable:
                            return "EtInternalQualityCheckingDetail";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.GetID:
                            return "VID";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.GetQuantity:
                            return "QCQty";
                    }
                    break;

                case LANRERIAIntUtility.LANRERIAMenuMaster.SalesReturnWithReference:
                    // SalesReturnWithReference uses the shipping and packing tables, while
                    // SalesReturn and SalesReturnWithOrder use the EtOrderFile group further down.
                    switch (RetrievalInfoType)
                    {
                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.Table:
                            return "EtShippingPacking";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.DetailTable:
                            return "EtShippingPackingDetail";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.GetID:
                            return "VID";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.GetQuantity:
                            return "Qty";
                    }
                    break;

                case LANRERIAIntUtility.LANRERIAMenuMaster.ShippingSetup:
                    // ShippingSetup answers all four types, with Qty as its quantity column.
                    switch (RetrievalInfoType)
                    {
                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.Table:
                            return "EtPrePlannedPacking";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.DetailTable:
                            return "EtPrePlannedPackingDetail";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.GetID:
                            return "VID";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.GetQuantity:
                            return "Qty";
                    }
                    break;

                case LANRERIAIntUtility.LANRERIAMenuMaster.ExecutionOrder:
                    // ExecutionOrder answers all four types, with Qty as its quantity column.
                    switch (RetrievalInfoType)
                    {
                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.Table:
                            return "GarEtExecutionOrder";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.DetailTable:
                            return "GarEtExecutionOrderDetail";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.GetID:
                            return "VID";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.GetQuantity:
                            return "Qty";
                    }
                    break;

                case LANRERIAIntUtility.LANRERIAMenuMaster.VehicleGateEntry:
                    return "EtTelrerexVehicleGateEntry";

                case LANRERIAIntUtility.LANRERIAMenuMaster.FabricIssue:
                case LANRERIAIntUtility.LANRERIAMenuMaster.FabricInspection:
                    // FabricIssue shares FabricInspection's tables. Neither answers GetQuantity.
                    switch (RetrievalInfoType)
                    {
                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.Table:
                            return "GarEtFabricInspection";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.DetailTable:
                            return "GarEtFabricInspectionDetail";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.GetID:
                            return "VID";
                    }
                    break;

                case LANRERIAIntUtility.LANRERIAMenuMaster.AccessoriesIssue:
                    // AccessoriesIssue has its own inspection tables, also without a quantity
                    // column.
                    switch (RetrievalInfoType)
                    {
                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.Table:
                            return "GarEtAccessoriesInspection";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.DetailTable:
                            return "GarEtAccessoriesInspectionDetail";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.GetID:
                            return "VID";
                    }
                    break;

                case LANRERIAIntUtility.LANRERIAMenuMaster.LayShrinkage:
                    return "GarEtFabricShrinkage";

                case LANRERIAIntUtility.LANRERIAMenuMaster.SpreadingCutting:
                    return "GarEtSpreadingCuttingQuality";

                case LANRERIAIntUtility.LANRERIAMenuMaster.CuttingSetupAndInInward:
                case LANRERIAIntUtility.LANRERIAMenuMaster.CuttingIssueAndOutInward:
                case LANRERIAIntUtility.LANRERIAMenuMaster.UpperStitchingIssueAndInward:
                case LANRERIAIntUtility.LANRERIAMenuMaster.StrobelIssueAndInward:
                case LANRERIAIntUtility.LANRERIAMenuMaster.StockFitIssueAndInward:
                case LANRERIAIntUtility.LANRERIAMenuMaster.FromToJobWork:
                    // The quantity column is the lowercase qty, unlike the Qty used elsewhere,
                    // which matters wherever the name is compared case-sensitively.
                    switch (RetrievalInfoType)
                    {
                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.Table:
                            return "GarSEtSneakerProduction";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.DetailTable:
                            return "GarSEtSneakerProductionDetail";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.GetID:
                            return "VID";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.GetQuantity:
                            return "qty";
                    }
                    break;

                case LANRERIAIntUtility.LANRERIAMenuMaster.FabricStriking:
                case LANRERIAIntUtility.LANRERIAMenuMaster.CuttingIssue:
                case LANRERIAIntUtility.LANRERIAMenuMaster.StichingIssue:
                case LANRERIAIntUtility.LANRERIAMenuMaster.PackingIssue:
                case LANRERIAIntUtility.LANRERIAMenuMaster.TransferWIPToFinishedDepartment:
                case LANRERIAIntUtility.LANRERIAMenuMaster.AccStitchingIssueAndInward:
                case LANRERIAIntUtility.LANRERIAMenuMaster.AccSemiProdIssueAndInward:
                case LANRERIAIntUtility.LANRERIAMenuMaster.AccPackingIssueAndInward:
                case LANRERIAIntUtility.LANRERIAMenuMaster.AccFGInward:
                    // The woven production entries report ProcessNow as their quantity column.
                    switch (RetrievalInfoType)
                    {
                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.Table:
                            return "GarEtWovenProduction";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.DetailTable:
                            return "GarEtWovenProductionDetail";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.GetID:
                            return "VID";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.GetQuantity:
                            return "ProcessNow";
                    }
                    break;

                case LANRERIAIntUtility.LANRERIAMenuMaster.ProductionInvoice:
                    return "GarEtProductionInvoice";

                case LANRERIAIntUtility.LANRERIAMenuMaster.ServiceOperationJobCard:
                    // The service job card answers header, detail and VID only.
                    switch (RetrievalInfoType)
                    {
                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.Table:
                            return "EtServiceOutJobCard";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.DetailTable:
                            return "EtServiceOutJobCardDetail";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.GetID:
                            return "VID";
                    }
                    break;

                case LANRERIAIntUtility.LANRERIAMenuMaster.OrderItemPriority:
                    return "EtOrderFileItemsPriority";

                case LANRERIAIntUtility.LANRERIAMenuMaster.MobileRMPOrderTransfer:
                    return "RMPEtOrderTransfer";

                case LANRERIAIntUtility.LANRERIAMenuMaster.RemittanceMaster:
                    // Remittance uses the bank bill lodgement tables for header, detail and VID.
                    switch (RetrievalInfoType)
                    {
                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.Table:
                            return "EtBankBillLodgement";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.DetailTable:
                            return "EtBankBillLodgementDetail";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.GetID:
                            return "VID";
                    }
                    break;

                case LANRERIAIntUtility.LANRERIAMenuMaster.LetterOfCreditRequisition:
                    return "EtLCRequisition";

                case LANRERIAIntUtility.LANRERIAMenuMaster.LetterOfCreditLimit:
                    // LetterOfCreditLimit answers three types, while LetterOfCreditRequisition
                    // above returns one table for every type.
                    switch (RetrievalInfoType)
                    {
                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.Table:
                            return "EtLCLimitSanction";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.DetailTable:
                            return "EtLCLimitSanctionDetail";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.GetID:
                            return "VID";
                    }
                    break;

                case LANRERIAIntUtility.LANRERIAMenuMaster.OCNSetup:
                    // OCNSetup answers header, detail and VID.
                    switch (RetrievalInfoType)
                    {
                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.Table:
                            return "GarEtStyleOCNTransfer";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.DetailTable:
                            return "GarEtStyleOCNTransferDetail";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.GetID:
                            return "VID";
                    }
                    break;

                case LANRERIAIntUtility.LANRERIAMenuMaster.FixedDepositEncash:
                    return "EtFixDepositEncash";

                case LANRERIAIntUtility.LANRERIAMenuMaster.FixDeposit:
                    return "EtFixDeposit";

                case LANRERIAIntUtility.LANRERIAMenuMaster.MobileScanning:
                    // Returns the enum member's own name, MobileScanning, as the table name.
                    return LANRERIAIntUtility.LANRERIAMenuMaster.MobileScanning.ToString();

                case LANRERIAIntUtility.LANRERIAMenuMaster.Purchase:
                case LANRERIAIntUtility.LANRERIAMenuMaster.JobLetterPurchase:
                case LANRERIAIntUtility.LANRERIAMenuMaster.PurchaseWithOrder:
                case LANRERIAIntUtility.LANRERIAMenuMaster.JobLetterPurchaseWithOrder:
                case LANRERIAIntUtility.LANRERIAMenuMaster.SalesReturn:
                case LANRERIAIntUtility.LANRERIAMenuMaster.SalesReturnWithOrder:
                case LANRERIAIntUtility.LANRERIAMenuMaster.PurchaseReturnWithOrder:
                case LANRERIAIntUtility.LANRERIAMenuMaster.JobLetterPurchaseReturnWithOrder:
                case LANRERIAIntUtility.LANRERIAMenuMaster.Sales:
                case LANRERIAIntUtility.LANRERIAMenuMaster.SalesWithOrder:
                case LANRERIAIntUtility.LANRERIAMenuMaster.SalesWithOrderPO:
                case LANRERIAIntUtility.LANRERIAMenuMaster.PurchaseReturn:
                case LANRERIAIntUtility.LANRERIAMenuMaster.CreditNoteWithReference:
                case LANRERIAIntUtility.LANRERIAMenuMaster.DebitNoteWithReference:
                case LANRERIAIntUtility.LANRERIAMenuMaster.SemiProduction:
                case LANRERIAIntUtility.LANRERIAMenuMaster.SemiProductionWithOrder:
                case LANRERIAIntUtility.LANRERIAMenuMaster.DebitNote:
                case LANRERIAIntUtility.LANRERIAMenuMaster.CreditNote:
                case LANRERIAIntUtility.LANRERIAMenuMaster.StockAdjustment:
                case LANRERIAIntUtility.LANRERIAMenuMaster.StockAdjustmentWithOrder:
                case LANRERIAIntUtility.LANRERIAMenuMaster.DirectInvoice:
                case LANRERIAIntUtility.LANRERIAMenuMaster.ServiceOperation:
                case LANRERIAIntUtility.LANRERIAMenuMaster.OnlineSalesReturn:
                    // The order-file document group identifies rows by OrderID, not VID, and
                    // reports DocQty as quantity.
                    switch (RetrievalInfoType)
                    {
                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.Table:
                            return "EtOrderFile";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.DetailTable:
                            return "EtOrderFileItems";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.GetID:
                            return "OrderID";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.GetQuantity:
                            return "DocQty";
                    }
                    break;

                case LANRERIAIntUtility.LANRERIAMenuMaster.PurchaseOrder:
                case LANRERIAIntUtility.LANRERIAMenuMaster.SupplementoryPO:
                case LANRERIAIntUtility.LANRERIAMenuMaster.JobLetterPO:
                case LANRERIAIntUtility.LANRERIAMenuMaster.FieldStaffRequirement:
                case LANRERIAIntUtility.LANRERIAMenuMaster.SalesOrder:
                case LANRERIAIntUtility.LANRERIAMenuMaster.UpdateSalesOrder:
                case LANRERIAIntUtility.LANRERIAMenuMaster.ForwardOrder:
                case LANRERIAIntUtility.LANRERIAMenuMaster.SCForwardOrder:
                case LANRERIAIntUtility.LANRERIAMenuMaster.ConfirmPurchaseOrder:
                case LANRERIAIntUtility.LANRERIAMenuMaster.PartyPurchaseOrder:
                case LANRERIAIntUtility.LANRERIAMenuMaster.PartyOrderForward:
                case LANRERIAIntUtility.LANRERIAMenuMaster.IssueReturn:
                case LANRERIAIntUtility.LANRERIAMenuMaster.ReceiptReturn:
                case LANRERIAIntUtility.LANRERIAMenuMaster.EmployeePurchaseOrder:
                case LANRERIAIntUtility.LANRERIAMenuMaster.OnlinePurchaseIndent:
                case LANRERIAIntUtility.LANRERIAMenuMaster.LedgerAccountRequest:
                case LANRERIAIntUtility.LANRERIAMenuMaster.DeliveryChallan:
                case LANRERIAIntUtility.LANRERIAMenuMaster.DeliveryChallanWithOrder:
                case LANRERIAIntUtility.LANRERIAMenuMaster.JobLetterDeliveryChallan:
                case LANRERIAIntUtility.LANRERIAMenuMaster.JobLetterDeliveryChallanWithOrder:
                case LANRERIAIntUtility.LANRERIAMenuMaster.ReturnableDeliveryChallan:
                case LANRERIAIntUtility.LANRERIAMenuMaster.NonReturnableDeliveryChallan:
                case LANRERIAIntUtility.LANRERIAMenuMaster.SalesQuotation:
                case LANRERIAIntUtility.LANRERIAMenuMaster.PurchaseQuotation:
                case LANRERIAIntUtility.LANRERIAMenuMaster.PurchaseIndent:
                case LANRERIAIntUtility.LANRERIAMenuMaster.SalesOrderAmendment:
                case LANRERIAIntUtility.LANRERIAMenuMaster.PurchaseOrderAmendment:
                case LANRERIAIntUtility.LANRERIAMenuMaster.BlanketPurchaseOrder:
                case LANRERIAIntUtility.LANRERIAMenuMaster.BlanketSalesOrder:
                case LANRERIAIntUtility.LANRERIAMenuMaster.ProformaInvoice:
                case LANRERIAIntUtility.LANRERIAMenuMaster.MaterialReceiptNote:
                case LANRERIAIntUtility.LANRERIAMenuMaster.SalesOrderWithScan:
                    // The delivery group identifies rows by DeliveryID, with DocQty as quantity.
                    switch (RetrievalInfoType)
                    {
                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.Table:
                            return "EtDelivery";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.DetailTable:
                            return "EtDeliveryDetail";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.GetID:
                            return "DeliveryID";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.GetQuantity:
                            return "DocQty";
                    }
                    break;

                case LANRERIAIntUtility.LANRERIAMenuMaster.CartonUnpacking:
                    switch (RetrievalInfoType)
                    {
                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.Table:
                            return "EtCartonUnpacking";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.DetailTable:
                            return "EtCartonUnpackingDetail";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.GetID:
                            return "VID";
                    }
                    break;

                case LANRERIAIntUtility.LANRERIAMenuMaster.Invoice:
                case LANRERIAIntUtility.LANRERIAMenuMaster.SDTradingInvoice:
                case LANRERIAIntUtility.LANRERIAMenuMaster.SDTradingInvoiceWithStyle:
                case LANRERIAIntUtility.LANRERIAMenuMaster.SDTradingCreditNote:
                case LANRERIAIntUtility.LANRERIAMenuMaster.SDTradingCreditNoteWithStyle:
                case LANRERIAIntUtility.LANRERIAMenuMaster.SDTradingDebitNote:
                case LANRERIAIntUtility.LANRERIAMenuMaster.SDTradingDebitNoteWithStyle:
                case LANRERIAIntUtility.LANRERIAMenuMaster.MiscellaneousInvoice:
                case LANRERIAIntUtility.LANRERIAMenuMaster.FieldSalespersonInvoice:
                case LANRERIAIntUtility.LANRERIAMenuMaster.SalesRepresentativeInvoice:
                case LANRERIAIntUtility.LANRERIAMenuMaster.JobConfirmation:
                case LANRERIAIntUtility.LANRERIAMenuMaster.VendorBill:
                case LANRERIAIntUtility.LANRERIAMenuMaster.SemiProductionBill:
                case LANRERIAIntUtility.LANRERIAMenuMaster.ServiceMaterialInvoice:
                case LANRERIAIntUtility.LANRERIAMenuMaster.LogisticSalesInvoice:
                case LANRERIAIntUtility.LANRERIAMenuMaster.LogisticPurchaseInvoice:
                case LANRERIAIntUtility.LANRERIAMenuMaster.HireChargeInvoice:
                case LANRERIAIntUtility.LANRERIAMenuMaster.DirectJobConfirmation:
                case LANRERIAIntUtility.LANRERIAMenuMaster.LogisticSalesSubContractorInvoice:
                case LANRERIAIntUtility.LANRERIAMenuMaster.LogisticPurchaseSubContractorInvoice:
                case LANRERIAIntUtility.LANRERIAMenuMaster.BrokenJobConfirmation:
                case LANRERIAIntUtility.LANRERIAMenuMaster.PartyPurchaseInvoice:
                case LANRERIAIntUtility.LANRERIAMenuMaster.LegalInvoice:
                case LANRERIAIntUtility.LANRERIAMenuMaster.StateEntryTaxCalculationHelper:
                case LANRERIAIntUtility.LANRERIAMenuMaster.GenericServiceOperation:
                case LANRERIAIntUtility.LANRERIAMenuMaster.TimesheetAmountTransfer:
                case LANRERIAIntUtility.LANRERIAMenuMaster.DirectServiceOperation:
                    // The bill-file group uses EtBillFileItems as its detail table. The standard
                    // bill group further down shares the EtBillFile header but has a different
                    // detail table, so a detail lookup depends on the entry, not on the header.
                    switch (RetrievalInfoType)
                    {
                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.Table:
                            return "EtBillFile";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.DetailTable:
                            return "EtBillFileItems";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.GetID:
                            return "VID";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.GetQuantity:
                            return "DocQty";
                    }
                    break;

                case LANRERIAIntUtility.LANRERIAMenuMaster.GalvanizingIssueInward:
                case LANRERIAIntUtility.LANRERIAMenuMaster.PurchasePlating:
                case LANRERIAIntUtility.LANRERIAMenuMaster.SNSegregation:
                case LANRERIAIntUtility.LANRERIAMenuMaster.MetalRepair:
                case LANRERIAIntUtility.LANRERIAMenuMaster.BoilingTest:
                case LANRERIAIntUtility.LANRERIAMenuMaster.CSMetalPolishing:
                case LANRERIAIntUtility.LANRERIAMenuMaster.Enameling:
                case LANRERIAIntUtility.LANRERIAMenuMaster.RuthuniumPlating:
                case LANRERIAIntUtility.LANRERIAMenuMaster.MSPlating:
                case LANRERIAIntUtility.LANRERIAMenuMaster.Soldering:
                case LANRERIAIntUtility.LANRERIAMenuMaster.ColorChanging:
                case LANRERIAIntUtility.LANRERIAMenuMaster.AntiTarnishCoating:
                case LANRERIAIntUtility.LANRERIAMenuMaster.Stoning:
                case LANRERIAIntUtility.LANRERIAMenuMaster.StonePairing:
                case LANRERIAIntUtility.LANRERIAMenuMaster.BarcodePrinting:
                case LANRERIAIntUtility.LANRERIAMenuMaster.CardEmbedding:
                case LANRERIAIntUtility.LANRERIAMenuMaster.CardFitting:
                case LANRERIAIntUtility.LANRERIAMenuMaster.FentaDorConfirmationBill:
                case LANRERIAIntUtility.LANRERIAMenuMaster.RuthuniumIssueAndOutward:
                case LANRERIAIntUtility.LANRERIAMenuMaster.UncuttingCuttingInward:
                case LANRERIAIntUtility.LANRERIAMenuMaster.GRNWiseStonePairing:
                case LANRERIAIntUtility.LANRERIAMenuMaster.FinalPolishing:
                    // The galvanising and finishing process entries answer header, detail and VID,
                    // with no quantity column.
                    switch (RetrievalInfoType)
                    {
                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.Table:
                            return "RMPEtGalvanizing";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.DetailTable:
                            return "RMPEtGalvanizingDetail";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.GetID:
                            return "VID";
                    }
                    break;

                case LANRERIAIntUtility.LANRERIAMenuMaster.PurchaseIssue:
                case LANRERIAIntUtility.LANRERIAMenuMaster.JobLetterIssue:
                case LANRERIAIntUtility.LANRERIAMenuMaster.MaterialIssue:
                case LANRERIAIntUtility.LANRERIAMenuMaster.MaterialReceipt:
                case LANRERIAIntUtility.LANRERIAMenuMaster.JobLetterReceipt:
                case LANRERIAIntUtility.LANRERIAMenuMaster.PurchaseReceipt:
                case LANRERIAIntUtility.LANRERIAMenuMaster.PurchaseIssueWithOrder:
                case LANRERIAIntUtility.LANRERIAMenuMaster.PurchaseReceiptWithOrder:
                case LANRERIAIntUtility.LANRERIAMenuMaster.JobLetterIssueWithOrder:
                case LANRERIAIntUtility.LANRERIAMenuMaster.JobLetterReceiptWithOrder:
                case LANRERIAIntUtility.LANRERIAMenuMaster.MaterialIssueWithOrder:
                case LANRERIAIntUtility.LANRERIAMenuMaster.MaterialReceiptWithOrder:
                case LANRERIAIntUtility.LANRERIAMenuMaster.ProcessIssue:
                case LANRERIAIntUtility.LANRERIAMenuMaster.ProcessReceipt:
                case LANRERIAIntUtility.LANRERIAMenuMaster.ProcessIssueWithOrder:
                case LANRERIAIntUtility.LANRERIAMenuMaster.ProcessReceiptWithOrder:
                case LANRERIAIntUtility.LANRERIAMenuMaster.SubContractIssue:
                case LANRERIAIntUtility.LANRERIAMenuMaster.SubContractReceipt:
                case LANRERIAIntUtility.LANRERIAMenuMaster.RepairIssue:
                case LANRERIAIntUtility.LANRERIAMenuMaster.RepairReceipt:
                case LANRERIAIntUtility.LANRERIAMenuMaster.SampleIssue:
                case LANRERIAIntUtility.LANRERIAMenuMaster.SampleReceipt:
                case LANRERIAIntUtility.LANRERIAMenuMaster.ReturnableIssue:
                case LANRERIAIntUtility.LANRERIAMenuMaster.ReturnableReceipt:
                case LANRERIAIntUtility.LANRERIAMenuMaster.LoanIssue:
                case LANRERIAIntUtility.LANRERIAMenuMaster.LoanReceipt:
                case LANRERIAIntUtility.LANRERIAMenuMaster.ConsignmentIssue:
                case LANRERIAIntUtility.LANRERIAMenuMaster.ConsignmentReceipt:
                case LANRERIAIntUtility.LANRERIAMenuMaster.BranchMaterialIssue:
                case LANRERIAIntUtility.LANRERIAMenuMaster.BranchMaterialReceipt:
                case LANRERIAIntUtility.LANRERIAMenuMaster.DepartmentIssue:
                case LANRERIAIntUtility.LANRERIAMenuMaster.DepartmentReceipt:
                case LANRERIAIntUtility.LANRERIAMenuMaster.ScrapIssue:
                case LANRERIAIntUtility.LANRERIAMenuMaster.ScrapReceipt:
                case LANRERIAIntUtility.LANRERIAMenuMaster.RejectionIssue:
                case LANRERIAIntUtility.LANRERIAMenuMaster.RejectionReceipt:
                case LANRERIAIntUtility.LANRERIAMenuMaster.MaterialInwardWithScan:
                    // The material receipt and issue group answers all four types, with StockQty
                    // as quantity.
                    switch (RetrievalInfoType)
                    {
                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.Table:
                            return "EtMaterialReceiptIssue";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.DetailTable:
                            return "EtMaterialReceiptIssueDetail";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.GetID:
                            return "VID";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.GetQuantity:
                            return "StockQty";
                    }
                    break;

                case LANRERIAIntUtility.LANRERIAMenuMaster.FileForApproval:
                    switch (RetrievalInfoType)
                    {
                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.Table:
                            return "EtQualityChecking";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.DetailTable:
                            return "EtQualityCheckingDetail";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.GetID:
                            return "VID";
                    }
                    break;

                case LANRERIAIntUtility.LANRERIAMenuMaster.StockTaking:
                    // Stock taking uses the physical stock tables, with StockQty as quantity.
                    switch (RetrievalInfoType)
                    {
                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.Table:
                            return "EtPhysicalStock";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.DetailTable:
                            return "EtPhysicalStockDetail";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.GetID:
                            return "VID";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.GetQuantity:
                            return "StockQty";
                    }
                    break;

                case LANRERIAIntUtility.LANRERIAMenuMaster.IndentRequest:
                case LANRERIAIntUtility.LANRERIAMenuMaster.IGPRequest:
                case LANRERIAIntUtility.LANRERIAMenuMaster.IssueToProduction:
                case LANRERIAIntUtility.LANRERIAMenuMaster.IssueToJOContractor:
                case LANRERIAIntUtility.LANRERIAMenuMaster.IssueToCommonLedger:
                case LANRERIAIntUtility.LANRERIAMenuMaster.ProcessByProduct:
                case LANRERIAIntUtility.LANRERIAMenuMaster.TransferOut:
                case LANRERIAIntUtility.LANRERIAMenuMaster.TransferIn:
                case LANRERIAIntUtility.LANRERIAMenuMaster.AdditionalStockIssue:
                case LANRERIAIntUtility.LANRERIAMenuMaster.StockMaterialReturn:
                case LANRERIAIntUtility.LANRERIAMenuMaster.IssueWithScan:
                case LANRERIAIntUtility.LANRERIAMenuMaster.ReceiptWithScan:
                case LANRERIAIntUtility.LANRERIAMenuMaster.IndentIssue:
                    // The requisition and transfer group answers all four types, with StockQty as
                    // quantity.
                    switch (RetrievalInfoType)
                    {
                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.Table:
                            return "EtRequisition";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.DetailTable:
                            return "EtRequisitionDetail";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.GetID:
                            return "VID";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.GetQuantity:
                            return "StockQty";
                    }
                    break;

                // The two weighment entries here use WDEtWeighment, while the miscellaneous and
                // EWayAdd entries below use EtWeighmentNew.
                case LANRERIAIntUtility.LANRERIAMenuMaster.WeighmentIn:
                case LANRERIAIntUtility.LANRERIAMenuMaster.WeighmentWithOrder:
                    return "WDEtWeighment";

                case LANRERIAIntUtility.LANRERIAMenuMaster.WeighmentMiscellaneous:
                case LANRERIAIntUtility.LANRERIAMenuMaster.EWayAdd:
                    return "EtWeighmentNew";

                // Quality, deduction, loading and challan release share WDEtQualityChecking for
                // every type.
                case LANRERIAIntUtility.LANRERIAMenuMaster.WeighmentQualityChecking:
                case LANRERIAIntUtility.LANRERIAMenuMaster.WeighmentDeduction:
                case LANRERIAIntUtility.LANRERIAMenuMaster.WeighmentLoading:
                case LANRERIAIntUtility.LANRERIAMenuMaster.ChallanRelease:
                    return "WDEtQualityChecking";

                // All FF process entries return one production-process table for every type,
                // detail requests included.
                case LANRERIAIntUtility.LANRERIAMenuMaster.FFKnotingIssueAndInward:
                case LANRERIAIntUtility.LANRERIAMenuMaster.FFYarnIssueAndInward:
                case LANRERIAIntUtility.LANRERIAMenuMaster.FFWarpingIssueAndInward:
                case LANRERIAIntUtility.LANRERIAMenuMaster.FFBeamingIssueAndInward:
                case LANRERIAIntUtility.LANRERIAMenuMaster.FFWeavingIssueAndInward:
                case LANRERIAIntUtility.LANRERIAMenuMaster.FFCheckingAndFoldingIssueAndInward:
                case LANRERIAIntUtility.LANRERIAMenuMaster.FFFinishingIssueAndInward:
                    return "EtChildPartProductionProcess";

                case LANRERIAIntUtility.LANRERIAMenuMaster.DailyUploading:
                case LANRERIAIntUtility.LANRERIAMenuMaster.DailyUploadingWithScan:
                    // Daily uploading, with and without scan, answers header, detail and VID.
                    switch (RetrievalInfoType)
                    {
                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.Table:
                            return "EtDailyProductionProcessData";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.DetailTable:
                            return "EtDailyProductionProcessDataDetail";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.GetID:
                            return "VID";
                    }
                    break;

                case LANRERIAIntUtility.LANRERIAMenuMaster.ImportExcel:
                    return "EtExcelQCTestReport";

                case LANRERIAIntUtility.LANRERIAMenuMaster.ProductionSetup:
                case LANRERIAIntUtility.LANRERIAMenuMaster.ProductionStageChange:
                case LANRERIAIntUtility.LANRERIAMenuMaster.WIPReceipt:
                case LANRERIAIntUtility.LANRERIAMenuMaster.DirectConsumption:
                case LANRERIAIntUtility.LANRERIAMenuMaster.ProductionWithMultiSO:
                case LANRERIAIntUtility.LANRERIAMenuMaster.WIPIssue:
                    // The production group answers all four types, with Qty as quantity.
                    switch (RetrievalInfoType)
                    {
                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.Table:
                            return "GarEtProduction";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.DetailTable:
                            return "GarEtProductionDetail";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.GetID:
                            return "VID";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.GetQuantity:
                            return "Qty";
                    }
                    break;

                case LANRERIAIntUtility.LANRERIAMenuMaster.ExciseAdjustment:
                    // ExciseAdjustment answers header, detail and VID.
                    switch (RetrievalInfoType)
                    {
                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.Table:
                            return "EtExciseAdjustment";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.DetailTable:
                            return "EtExciseAdjustmentDetail";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.GetID:
                            return "VID";
                    }
                    break;

                case LANRERIAIntUtility.LANRERIAMenuMaster.BillOfMaterialWithMRP:
                case LANRERIAIntUtility.LANRERIAMenuMaster.ProductionOrderWithMRP:
                    // Both MRP entries share the BOM-for-MRP tables, with DocQty as quantity.
                    switch (RetrievalInfoType)
                    {
                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.Table:
                            return "EtOrderBOMForMRP";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.DetailTable:
                            return "EtOrderBOMForMRPItems";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.GetID:
                            return "VID";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.GetQuantity:
                            return "DocQty";
                    }
                    break;

                case LANRERIAIntUtility.LANRERIAMenuMaster.OperationSpecification:
                    // OperationSpecification answers header, detail and VID.
                    switch (RetrievalInfoType)
                    {
                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.Table:
                            return "EtOperationSpecification";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.DetailTable:
                            return "EtOperationSpecificationDetail";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.GetID:
                            return "VID";
                    }
                    break;

                case LANRERIAIntUtility.LANRERIAMenuMaster.BillOfMaterial:
                    // BillOfMaterial maps to the logistic request tables, with Quantity as its
                    // quantity column.
                    switch (RetrievalInfoType)
                    {
                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.Table:
                            return "EtLogisticRequest";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.DetailTable:
                            return "EtLogisticRequestDetail";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.GetID:
                            return "VID";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.GetQuantity:
                            return "Quantity";
                    }
                    break;

                case LANRERIAIntUtility.LANRERIAMenuMaster.FabricSalesReport:
                    // FabricSalesReport answers header, detail and VID.
                    switch (RetrievalInfoType)
                    {
                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.Table:
                            return "EtDailySalesReport";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.DetailTable:
                            return "EtDailySalesReportDetail";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.GetID:
                            return "VID";
                    }
                    break;

                case LANRERIAIntUtility.LANRERIAMenuMaster.VehicleInsuranceConfig:
                    return "EtVehicleDocumentRenewal";

                case LANRERIAIntUtility.LANRERIAMenuMaster.SecondarySales:
                    return "ETSecondarySales";

                case LANRERIAIntUtility.LANRERIAMenuMaster.InvoiceAmendment:
                    // InvoiceAmendment maps to the loyalty points transaction table for every
                    // type.
                    return "POSEtLoyaltyPointsTransaction";

                case LANRERIAIntUtility.LANRERIAMenuMaster.VisitorsGateEntry:
                    return "EtVisitorsGateEntry";

                case LANRERIAIntUtility.LANRERIAMenuMaster.PayLeaveRequest:
                    // PayLeaveApproval further down returns the same table.
                    return "PayEtLeave";

                case LANRERIAIntUtility.LANRERIAMenuMaster.PayPayProcess:
                    return "PayEtPayProcess";

                case LANRERIAIntUtility.LANRERIAMenuMaster.Loan:
                    // Loan returns PayEtLoan for every type. LoanRepayment further down answers
                    // per type with MasterID as its ID column.
                    return "PayEtLoan";

                case LANRERIAIntUtility.LANRERIAMenuMaster.PayEmployeeSalary:
                    return "PayMstEmployeeSalary";

                case LANRERIAIntUtility.LANRERIAMenuMaster.GateEntry:
                case LANRERIAIntUtility.LANRERIAMenuMaster.GateExit:
                    // Gate entry and exit share the gate tables, with DocQty as quantity.
                    switch (RetrievalInfoType)
                    {
                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.Table:
                            return "EtGateEntry";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.DetailTable:
                            return "EtGateEntryDetail";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.GetID:
                            return "VID";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.GetQuantity:
                            return "DocQty";
                    }
                    break;

                case LANRERIAIntUtility.LANRERIAMenuMaster.StandardPurchaseBill:
                case LANRERIAIntUtility.LANRERIAMenuMaster.StandardSalesBill:
                case LANRERIAIntUtility.LANRERIAMenuMaster.StandardCreditNote:
                case LANRERIAIntUtility.LANRERIAMenuMaster.StandardDebitNote:
                case LANRERIAIntUtility.LANRERIAMenuMaster.StandardCostSheet:
                case LANRERIAIntUtility.LANRERIAMenuMaster.StandardExpenseClaim:
                case LANRERIAIntUtility.LANRERIAMenuMaster.DMJournalVoucher:
                    // The standard bills share the EtBillFile header with the invoice group but
                    // use EtSPJournalDetail for detail.
                    switch (RetrievalInfoType)
                    {
                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.Table:
                            return "EtBillFile";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.DetailTable:
                            return "EtSPJournalDetail";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.GetID:
                            return "VID";
                    }
                    break;

                case LANRERIAIntUtility.LANRERIAMenuMaster.ChequeReceipt:
                    // ChequeReceipt answers header, detail and VID.
                    switch (RetrievalInfoType)
                    {
                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.Table:
                            return "EtChequeReceipt";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.DetailTable:
                            return "EtChequeReceiptDetail";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.GetID:
                            return "VID";
                    }
                    break;

                case LANRERIAIntUtility.LANRERIAMenuMaster.CustomDuty:
                    // CustomDuty answers only Table and DetailTable. A GetID request breaks to the
                    // log.
                    switch (RetrievalInfoType)
                    {
                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.Table:
                            return "EtCustomDuty";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.DetailTable:
                            return "EtCustomDutyItems";
                    }
                    break;

                case LANRERIAIntUtility.LANRERIAMenuMaster.ExpenseClaim:
                    // ExpenseClaim answers per type, while MaintenanceExpenseClaim further down
                    // returns the same header for every type.
                    switch (RetrievalInfoType)
                    {
                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.Table:
                            return "EtExpenseClaim";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.DetailTable:
                            return "EtExpenseClaimDetail";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.GetID:
                            return "VID";
                    }
                    break;

                case LANRERIAIntUtility.LANRERIAMenuMaster.ReceiptVoucher:
                case LANRERIAIntUtility.LANRERIAMenuMaster.PaymentVoucher:
                case LANRERIAIntUtility.LANRERIAMenuMaster.AdjustmentVoucher:
                case LANRERIAIntUtility.LANRERIAMenuMaster.JournalVoucher:
                case LANRERIAIntUtility.LANRERIAMenuMaster.DirectJournalVoucher:
                case LANRERIAIntUtility.LANRERIAMenuMaster.InputMaterialHelper:
                    // The voucher entries share the journal tables with the online vouchers near
                    // the top.
                    switch (RetrievalInfoType)
                    {
                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.Table:
                            return "EtJournalVoucher";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.DetailTable:
                            return "EtJournalVoucherDetail";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.GetID:
                            return "VID";
                    }
                    break;

                case LANRERIAIntUtility.LANRERIAMenuMaster.ProductionEntry:
                case LANRERIAIntUtility.LANRERIAMenuMaster.ProductionEntryWithOrder:
                case LANRERIAIntUtility.LANRERIAMenuMaster.ProductionEntryWithScan:
                    // Only Table gets a name. Every other type returns an empty string directly,
                    // without a log entry.
                    return RetrievalInfoType == LANRERIAIntUtility.LANRERIARetrievalInfoType.Table ? "EtProduction" : "";

                case LANRERIAIntUtility.LANRERIAMenuMaster.ProductionOrder:
                case LANRERIAIntUtility.LANRERIAMenuMaster.ProductionOrderWithScan:
                case LANRERIAIntUtility.LANRERIAMenuMaster.ProductionOrderAmendment:
                    // The production order group uses OrderID as its ID column and DocQty as
                    // quantity.
                    switch (RetrievalInfoType)
                    {
                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.Table:
                            return "EtProductionOrder";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.DetailTable:
                            return "EtProductionOrderDetail";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.GetID:
                            return "OrderID";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.GetQuantity:
                            return "DocQty";
                    }
                    break;

                case LANRERIAIntUtility.LANRERIAMenuMaster.CashReceipt:
                case LANRERIAIntUtility.LANRERIAMenuMaster.CashPayment:
                case LANRERIAIntUtility.LANRERIAMenuMaster.BankReceipt:
                case LANRERIAIntUtility.LANRERIAMenuMaster.BankPayment:
                case LANRERIAIntUtility.LANRERIAMenuMaster.ContraVoucher:
                case LANRERIAIntUtility.LANRERIAMenuMaster.PettyCashVoucher:
                case LANRERIAIntUtility.LANRERIAMenuMaster.OnlineCashBankVoucher:
                    // The cash and bank vouchers share the CB voucher tables.
                    // PartyPhysicalStockUpdationInquiry at the end returns this detail table too.
                    switch (RetrievalInfoType)
                    {
                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.Table:
                            return "EtCBVoucherMaster";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.DetailTable:
                            return "EtCBVoucherDetail";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.GetID:
                            return "VID";
                    }
                    break;

                case LANRERIAIntUtility.LANRERIAMenuMaster.GiftVoucherSale:
                // Gift voucher and prepaid card sales share one table for every type.
                case LANRERIAIntUtility.LANRERIAMenuMaster.PrepaidCardSale:
                    return "POSEtGVPrepaidCard";

                case LANRERIAIntUtility.LANRERIAMenuMaster.GoldJobBooking:
                // Three job bookings and the tour request share one table for every type.
                case LANRERIAIntUtility.LANRERIAMenuMaster.SilverJobBooking:
                case LANRERIAIntUtility.LANRERIAMenuMaster.DiamondJobBooking:
                case LANRERIAIntUtility.LANRERIAMenuMaster.EmployeeTourRequest:
                    return "PayETEmpGP_TT_Tour";

                case LANRERIAIntUtility.LANRERIAMenuMaster.VacancyCreation:
                    return "PayEtRecruitVacancy";

                case LANRERIAIntUtility.LANRERIAMenuMaster.RecruitmentActionProcess:
                    return "PayEtRecruitAction";

                case LANRERIAIntUtility.LANRERIAMenuMaster.Evaluation:
                    return "PayEtRecruitEvaluation";

                case LANRERIAIntUtility.LANRERIAMenuMaster.StatutoryChallans:
                // The three challan entries share one table for every type.
                case LANRERIAIntUtility.LANRERIAMenuMaster.PT_LWF_Challans:
                case LANRERIAIntUtility.LANRERIAMenuMaster.TDSChallan:
                    return "PayEtESI_PF_TDSChallan";

                case LANRERIAIntUtility.LANRERIAMenuMaster.EmpSeparation:
                    // EmpSeparation answers Table and GetID, whose column is ID. A DetailTable
                    // request breaks to the log.
                    switch (RetrievalInfoType)
                    {
                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.Table:
                            return "PayEtEmpResignTermination";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.GetID:
                            return "ID";
                    }
                    break;

                case LANRERIAIntUtility.LANRERIAMenuMaster.FinalSettlement:
                    return "PayEtEmpFullandFinal";

                case LANRERIAIntUtility.LANRERIAMenuMaster.EmployeeEvaluation:
                    return "PayEtEmployeeEvaluation";

                case LANRERIAIntUtility.LANRERIAMenuMaster.TimeSheet:
                    // TimeSheet answers header, detail and VID.
                    switch (RetrievalInfoType)
                    {
                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.Table:
                            return "PMEtTimeSheet";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.DetailTable:
                            return "PMEtTimeSheetDetail";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.GetID:
                            return "VID";
                    }
                    break;

                case LANRERIAIntUtility.LANRERIAMenuMaster.GeneralTransaction:
                    // Same table as FinancialTransaction near the top.
                    return "EtTransactionMaster";

                case LANRERIAIntUtility.LANRERIAMenuMaster.POSDayStart:
                case LANRERIAIntUtility.LANRERIAMenuMaster.POSDayEnd:
                case LANRERIAIntUtility.LANRERIAMenuMaster.POSShiftStart:
                case LANRERIAIntUtility.LANRERIAMenuMaster.POSShiftEnd:
                    // The four POS day and shift entries share the counter start/end tables.
                    switch (RetrievalInfoType)
                    {
                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.Table:
                            return "POSEtCounterStartEnd";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.DetailTable:
                            return "POSEtCounterStartEndDetail";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.GetID:
                            return "VID";
                    }
                    break;

                case LANRERIAIntUtility.LANRERIAMenuMaster.POSFootFall:
                    return "POSEtFootFall";

                case LANRERIAIntUtility.LANRERIAMenuMaster.WayFormIssue:
                case LANRERIAIntUtility.LANRERIAMenuMaster.WayFormReceipt:
                case LANRERIAIntUtility.LANRERIAMenuMaster.WayFormIssueWithOrder:
                case LANRERIAIntUtility.LANRERIAMenuMaster.WayFormReceiptWithOrder:
                    // The way form entries share the way form tables for header, detail and VID.
                    switch (RetrievalInfoType)
                    {
                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.Table:
                            return "EtWayFormMaster";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.DetailTable:
                            return "EtWayFormDetail";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.GetID:
                            return "VID";
                    }
                    break;

                case LANRERIAIntUtility.LANRERIAMenuMaster.BOMProduction:
                case LANRERIAIntUtility.LANRERIAMenuMaster.BOMProductionWithOrder:
                    // BOM production, with or without an order, answers header, detail and VID.
                    switch (RetrievalInfoType)
                    {
                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.Table:
                            return "EtBOMProduction";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.DetailTable:
                            return "EtBOMProductionDetail";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.GetID:
                            return "VID";
                    }
                    break;

                case LANRERIAIntUtility.LANRERIAMenuMaster.AssetIssue:
                    // AssetIssue's detail table is EtAssetStockHandsPosition, whose name does not
                    // follow the header name.
                    switch (RetrievalInfoType)
                    {
                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.Table:
                            return "EtAssetIssue";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.DetailTable:
                            return "EtAssetStockHandsPosition";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.GetID:
                            return "VID";
                    }
                    break;

                case LANRERIAIntUtility.LANRERIAMenuMaster.LoanRepayment:
                    // LoanRepayment uses MasterID as its ID column, unlike the VID used by most
                    // documents.
                    switch (RetrievalInfoType)
                    {
                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.Table:
                            return "PayEtLoan";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.DetailTable:
                            return "PayEtLoanDetail";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.GetID:
                            return "MasterID";
                    }
                    break;

                case LANRERIAIntUtility.LANRERIAMenuMaster.JobBooking:
                case LANRERIAIntUtility.LANRERIAMenuMaster.JobBookingWithScan:
                    // Job booking answers all four types. Case order inside a switch does not
                    // matter, so GetQuantity before GetID changes nothing.
                    switch (RetrievalInfoType)
                    {
                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.Table:
                            return "EtJobBooking";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.DetailTable:
                            return "EtJobBookingSpares";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.GetQuantity:
                            return "Qty";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.GetID:
                            return "VID";
                    }
                    break;

                case LANRERIAIntUtility.LANRERIAMenuMaster.PayAttendanceDaily:
                    return "PayEtAttendenceDaily";

                case LANRERIAIntUtility.LANRERIAMenuMaster.PayAttendanceMonthly:
                    return "PayEtAttendenceMonthly";

                case LANRERIAIntUtility.LANRERIAMenuMaster.PayEmployeeDebitDeduction:
                    return "PayEtEmpDebitDeductions";

                case LANRERIAIntUtility.LANRERIAMenuMaster.AssetOpening:
                    return "EtAssetOpening";

                case LANRERIAIntUtility.LANRERIAMenuMaster.PayLeaveApproval:
                    // Same table as PayLeaveRequest above, for every type.
                    return "PayEtLeave";

                case LANRERIAIntUtility.LANRERIAMenuMaster.Enquiry:
                    // Enquiry answers all four types, with DocQty as quantity.
                    switch (RetrievalInfoType)
                    {
                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.Table:
                            return "EtEnquiry";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.DetailTable:
                            return "EtEnquiryDetail";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.GetID:
                            return "VID";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.GetQuantity:
                            return "DocQty";
                    }
                    break;

                case LANRERIAIntUtility.LANRERIAMenuMaster.AssetWarranty:
                case LANRERIAIntUtility.LANRERIAMenuMaster.AssetAMC:
                    // Warranty and AMC share the warranty tables.
                    switch (RetrievalInfoType)
                    {
                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.Table:
                            return "EtAssetWarranty";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.DetailTable:
                            return "EtAssetWarrantyDetails";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.GetID:
                            return "VID";
                    }
                    break;

                case LANRERIAIntUtility.LANRERIAMenuMaster.EmployeeICardConfig:
                    return "PayETEmpITDeclaration";

                case LANRERIAIntUtility.LANRERIAMenuMaster.GoldAppointment:
                    // GoldAppointment uses MasterID as its ID column.
                    switch (RetrievalInfoType)
                    {
                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.Table:
                            return "PayEtAppointment";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.DetailTable:
                            return "PayEtAppointmentDetail";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.GetID:
                            return "MasterID";
                    }
                    break;

                case LANRERIAIntUtility.LANRERIAMenuMaster.DocumentNoteConfig:
                    return "EtDocumentNotes";

                case LANRERIAIntUtility.LANRERIAMenuMaster.DocumentTaskConfig:
                    // DocumentTaskConfig uses TaskID as its ID column. DocumentNoteConfig and
                    // DocumentAttachmentConfig return one table for every type.
                    switch (RetrievalInfoType)
                    {
                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.Table:
                            return "EtDocumentTask";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.DetailTable:
                            return "EtDocumentTaskDetail";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.GetID:
                            return "TaskID";
                    }
                    break;

                case LANRERIAIntUtility.LANRERIAMenuMaster.DocumentAttachmentConfig:
                    return "EtDocumentAttachment";

                case LANRERIAIntUtility.LANRERIAMenuMaster.ArrearProcessing:
                    return "PayEtArrear";

                case LANRERIAIntUtility.LANRERIAMenuMaster.ExpenseBudgetRequest:
                    // The expense budget request reports Quantity as its quantity column.
                    switch (RetrievalInfoType)
                    {
                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.Table:
                            return "EtExpenseBudgetRequest";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.DetailTable:
                            return "EtExpenseBudgetRequestDetail";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.GetID:
                            return "VID";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.GetQuantity:
                            return "Quantity";
                    }
                    break;

                case LANRERIAIntUtility.LANRERIAMenuMaster.BudgetOpeningGeneration:
                    return "EtExpenseBudget";

                case LANRERIAIntUtility.LANRERIAMenuMaster.MaintenanceExpenseClaim:
                    // Same header as ExpenseClaim, but returned for every type, detail requests
                    // included.
                    return "EtExpenseClaim";

                case LANRERIAIntUtility.LANRERIAMenuMaster.POSCustomerFeedback:
                    // Customer feedback uses MasterID as its ID column.
                    switch (RetrievalInfoType)
                    {
                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.Table:
                            return "POSEtCustomerFeedback";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.DetailTable:
                            return "POSEtCustomerFeedbackDetail";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.GetID:
                            return "MasterID";
                    }
                    break;

                case LANRERIAIntUtility.LANRERIAMenuMaster.CommunicationSetup:
                // Three communication entries share one CRM table for every type.
                case LANRERIAIntUtility.LANRERIAMenuMaster.CommunicationInvoice:
                case LANRERIAIntUtility.LANRERIAMenuMaster.CommunicationEmail:
                    return "EtCRMCommunication";

                case LANRERIAIntUtility.LANRERIAMenuMaster.DocumentMeetingConfig:
                    return "EtDocumentMeeting";

                case LANRERIAIntUtility.LANRERIAMenuMaster.ProjectManPowerRequisition:
                    // The manpower requisition answers header, detail and VID.
                    switch (RetrievalInfoType)
                    {
                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.Table:
                            return "EtPrjManpowerRequisition";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.DetailTable:
                            return "EtPrjManpowerRequisitionDetail";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.GetID:
                            return "VID";
                    }
                    break;

                case LANRERIAIntUtility.LANRERIAMenuMaster.LeaveAdjustment:
                    // Leave adjustment answers header, detail and VID.
                    switch (RetrievalInfoType)
                    {
                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.Table:
                            return "PayEtLeaveAdjustment";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.DetailTable:
                            return "PayEtLeaveAdjustmentDetail";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.GetID:
                            return "VID";
                    }
                    break;

                case LANRERIAIntUtility.LANRERIAMenuMaster.PayPosting:
                    return "PayEtPayPostingProcess";

                case LANRERIAIntUtility.LANRERIAMenuMaster.AttributeDistribution:
                    return "PayEtPayrollAttributeDistribution";

                case LANRERIAIntUtility.LANRERIAMenuMaster.EmployeeStatusIncrement:
                    return "PayEtUpdateEmpStatus";

                case LANRERIAIntUtility.LANRERIAMenuMaster.CostSheet:
                case LANRERIAIntUtility.LANRERIAMenuMaster.CostSheetForGolden:
                    // Both cost sheet entries answer all four types, with Qty as quantity.
                    switch (RetrievalInfoType)
                    {
                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.Table:
                            return "EtCostSheet";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.DetailTable:
                            return "EtCostSheetDetail";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.GetID:
                            return "VID";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.GetQuantity:
                            return "Qty";
                    }
                    break;

                case LANRERIAIntUtility.LANRERIAMenuMaster.SalesTarget:
                    return "EtTarget";

                case LANRERIAIntUtility.LANRERIAMenuMaster.JobStatus:
                    return "EtJobStatus";

                case LANRERIAIntUtility.LANRERIAMenuMaster.CustomerComplaint:
                    return "EtCustomerComplaint";

                case LANRERIAIntUtility.LANRERIAMenuMaster.GateIn:
                // Gate in and out use EtDocumentGateEntry, a different table from the EtGateEntry
                // used by GateEntry and GateExit.
                case LANRERIAIntUtility.LANRERIAMenuMaster.GateOut:
                    return "EtDocumentGateEntry";

                case LANRERIAIntUtility.LANRERIAMenuMaster.LCOExchangeCustomer:
                // Both LCO customer entries share one table.
                case LANRERIAIntUtility.LANRERIAMenuMaster.LCOSalesInvoice:
                    return "EtLCOpeningCustomer";

                case LANRERIAIntUtility.LANRERIAMenuMaster.MobilePrdExecutionOrder:
                case LANRERIAIntUtility.LANRERIAMenuMaster.MobilePrdWIP:
                    // DetailTable and GetID return an empty string directly, without logging.
                    // GetQuantity and GetMaster break to the log.
                    switch (RetrievalInfoType)
                    {
                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.Table:
                            return "MobPrdEtExecutionOrder";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.DetailTable:
                            return "";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.GetID:
                            return "";
                    }
                    break;

                // Both planning entries return an empty string without the log entry that
                // unmatched entries get.
                case LANRERIAIntUtility.LANRERIAMenuMaster.ProdPlanningCalendar:
                case LANRERIAIntUtility.LANRERIAMenuMaster.ProductionPlanning:
                    return "";

                case LANRERIAIntUtility.LANRERIAMenuMaster.BranchUDFGroupConfig:
                    return "MstBranchUDF";

                case LANRERIAIntUtility.LANRERIAMenuMaster.BusinessPartnerTaxRateOverrideList:
                    return "MstTaxCodeOverride";

                case LANRERIAIntUtility.LANRERIAMenuMaster.SpecificationConfig:
                    return "MstSpecification";

                case LANRERIAIntUtility.LANRERIAMenuMaster.CashDiscountConfig:
                    return "MstCashDiscount";

                case LANRERIAIntUtility.LANRERIAMenuMaster.DieConfig:
                    return "WDMstDie";

                case LANRERIAIntUtility.LANRERIAMenuMaster.KeyRatioConfig:
                    return "MstKeyRatio";

                case LANRERIAIntUtility.LANRERIAMenuMaster.ReverseServiceTypeConfig:
                    return "MstReverseServiceType";

                case LANRERIAIntUtility.LANRERIAMenuMaster.PromotionTargetUpload:
                    return "MstTargetTemplate";

                case LANRERIAIntUtility.LANRERIAMenuMaster.ProjectConfig:
                    // Only Table gets MstProject; every other type gets an empty string without
                    // logging.
                    return RetrievalInfoType == LANRERIAIntUtility.LANRERIARetrievalInfoType.Table ? "MstProject" : "";

                case LANRERIAIntUtility.LANRERIAMenuMaster.GLEDGER_UPDATION:
                // Two entries share the ledger table for every type.
                case LANRERIAIntUtility.LANRERIAMenuMaster.LedgerConfig:
                    return "MstLedger";

                case LANRERIAIntUtility.LANRERIAMenuMaster.SubLedgerConfig:
                // Three sub-ledger entries share one table.
                case LANRERIAIntUtility.LANRERIAMenuMaster.SubLedger:
                case LANRERIAIntUtility.LANRERIAMenuMaster.SUBLEDGER_UPDATION:
                    return "MstSubLedger";

                case LANRERIAIntUtility.LANRERIAMenuMaster.EmployeeConfig:
                    // EmployeeConfig answers every type with PayMstEmployee, while EMPLOYEE below
                    // answers only GetMaster.
                    return "PayMstEmployee";

                // MergeMaster's employees (GetMaster) only: as a list's master they would keep the list to final-approved masters
                // (FWListFunction.ApprovalStatusInMasterTable), which the masters saved here are not.
                case LANRERIAIntUtility.LANRERIAMenuMaster.EMPLOYEE:
                    return RetrievalInfoType == LANRERIAIntUtility.LANRERIARetrievalInfoType.GetMaster ? "PayMstEmployee" : "";

                case LANRERIAIntUtility.LANRERIAMenuMaster.VehicleNoConfig:
                    return "MstVehicle";

                case LANRERIAIntUtility.LANRERIAMenuMaster.PlantCapacityConfig:
                    return "MstPlantCapacity";

                case LANRERIAIntUtility.LANRERIAMenuMaster.LicensesAndCertificateConfig:
                    return "MstLicense";

                case LANRERIAIntUtility.LANRERIAMenuMaster.CampaignConfig:
                    return "PosMstCampaign";

                case LANRERIAIntUtility.LANRERIAMenuMaster.CardConfig:
                    return "PosMstCard";

                case LANRERIAIntUtility.LANRERIAMenuMaster.CounterConfig:
                    return "POSMstCounter";

                case LANRERIAIntUtility.LANRERIAMenuMaster.ShipToAddressConfig:
                // Ship-to addresses and sub-party updates share the sub business partner table.
                case LANRERIAIntUtility.LANRERIAMenuMaster.SUBPARTY_UPDATION:
                    return "MstBusinessPartnerSub";

                case LANRERIAIntUtility.LANRERIAMenuMaster.TenderTypeConfig:
                    return "POSMstTenderType";

                case LANRERIAIntUtility.LANRERIAMenuMaster.ProjectSiteConfig:
                    return "MstProjectSite";

                case LANRERIAIntUtility.LANRERIAMenuMaster.CurrencyConfig:
                // Two currency entries share one table.
                case LANRERIAIntUtility.LANRERIAMenuMaster.Currency:
                    return "MstCurrency";

                case LANRERIAIntUtility.LANRERIAMenuMaster.IncrementalDiscountConfig:
                    return "MstSlabDiscount";

                case LANRERIAIntUtility.LANRERIAMenuMaster.TaxCodeConfig:
                // Three tax entries share MstTaxCode. StateTaxRateRange further down returns it
                // too.
                case LANRERIAIntUtility.LANRERIAMenuMaster.TAX:
                case LANRERIAIntUtility.LANRERIAMenuMaster.IGST:
                    return "MstTaxCode";

                case LANRERIAIntUtility.LANRERIAMenuMaster.LeaveConfig:
                    return "PayMstLeave";

                case LANRERIAIntUtility.LANRERIAMenuMaster.PromotionItemConfig:
                    return "POSMstPromotionItem";

                case LANRERIAIntUtility.LANRERIAMenuMaster.PromotionMasterConfig:
                    return "POSMstPromotionMaster";

                case LANRERIAIntUtility.LANRERIAMenuMaster.CityConfig:
                case LANRERIAIntUtility.LANRERIAMenuMaster.CITY:
                    return "MstCity";

                case LANRERIAIntUtility.LANRERIAMenuMaster.StateConfig:
                case LANRERIAIntUtility.LANRERIAMenuMaster.STATE:
                    return "MstState";

                case LANRERIAIntUtility.LANRERIAMenuMaster.CountryConfig:
                case LANRERIAIntUtility.LANRERIAMenuMaster.COUNTRY:
                    return "MstCountry";

                case LANRERIAIntUtility.LANRERIAMenuMaster.ItemSubGroupSubConfig:
                case LANRERIAIntUtility.LANRERIAMenuMaster.ITEM_SIZE:
                    return "MstItemSub";

                case LANRERIAIntUtility.LANRERIAMenuMaster.MachineConfig:
                    return "MstMachine";

                case LANRERIAIntUtility.LANRERIAMenuMaster.QualityParameterConfig:
                    return "MstQualityParameter";

                case LANRERIAIntUtility.LANRERIAMenuMaster.StateTaxRateRange:
                    // Same table as TaxCodeConfig above.
                    return "MstTaxCode";

                case LANRERIAIntUtility.LANRERIAMenuMaster.PerquisiteConfig:
                    return "PayMstEmployeePerquisite";

                case LANRERIAIntUtility.LANRERIAMenuMaster.BrandCreditLimiteInformation:
                    return "MstBPBrandCreditLimit";

                case LANRERIAIntUtility.LANRERIAMenuMaster.PartyDailySalesDefinition:
                    return "MstPartyDailySales";

                case LANRERIAIntUtility.LANRERIAMenuMaster.BackendTargetSetup:
                    return "MstBPBackendTarget";

                case LANRERIAIntUtility.LANRERIAMenuMaster.ItemPropertiesCorrectionRate:
                    return "MstItemPropertyCorrectionRate";

                case LANRERIAIntUtility.LANRERIAMenuMaster.JobWork:
                    return "JwlMstProcessRate";

                case LANRERIAIntUtility.LANRERIAMenuMaster.AssetDepreciationRateRange:
                    return "MstDepreciationRate";

                case LANRERIAIntUtility.LANRERIAMenuMaster.ESIDispensaryConfig:
                    return "PayMstESIDispensary";

                case LANRERIAIntUtility.LANRERIAMenuMaster.ItemMainGroupConfig:
                    return "MstItemMainGroup";

                case LANRERIAIntUtility.LANRERIAMenuMaster.TerritoryConfig:
                    return "MstTerritory";

                case LANRERIAIntUtility.LANRERIAMenuMaster.AttributeConfig:
                // AttributeConfig and UNIT share the item unit table.
                case LANRERIAIntUtility.LANRERIAMenuMaster.UNIT:
                    return "MstItemUnit";

                case LANRERIAIntUtility.LANRERIAMenuMaster.ReferenceBankConfig:
                case LANRERIAIntUtility.LANRERIAMenuMaster.Bank:
                    return "MstReferenceBank";

                case LANRERIAIntUtility.LANRERIAMenuMaster.LedgerGroupConfig:
                    return "MstLedgerGroup";

                case LANRERIAIntUtility.LANRERIAMenuMaster.ApprovalConfig:
                    return "MstAdminExpenses";

                case LANRERIAIntUtility.LANRERIAMenuMaster.TDSSectionConfig:
                    return "MstTDSSection";

                case LANRERIAIntUtility.LANRERIAMenuMaster.ShiftConfig:
                // Two shift entries share one table.
                case LANRERIAIntUtility.LANRERIAMenuMaster.SHIFT:
                    return "PayMstShift";

                case LANRERIAIntUtility.LANRERIAMenuMaster.ItemUPCConfig:
                case LANRERIAIntUtility.LANRERIAMenuMaster.UPC:
                    return "MstItemUPC";

                case LANRERIAIntUtility.LANRERIAMenuMaster.LoanSchemeConfig:
                    return "PayMstLoanScheme";

                case LANRERIAIntUtility.LANRERIAMenuMaster.ITDeductionConfig:
                    return "PayMstITDeduction";

                case LANRERIAIntUtility.LANRERIAMenuMaster.BudgetTemplateConfig:
                    return "MstBudgetTemplate";

                case LANRERIAIntUtility.LANRERIAMenuMaster.HolidayConfig:
                    return "PayMstHolidays";

                case LANRERIAIntUtility.LANRERIAMenuMaster.UnitConversionConfig:
                    return "MstItemUnitConversion";

                case LANRERIAIntUtility.LANRERIAMenuMaster.ItemTariffConfig:
                    return "MstItemTariff";

                case LANRERIAIntUtility.LANRERIAMenuMaster.TransportationRateSetup:
                    return "MstTransportationRate";

                case LANRERIAIntUtility.LANRERIAMenuMaster.StockLevelConfig:
                    return "MapItemStockLevel";

                case LANRERIAIntUtility.LANRERIAMenuMaster.TaxCodeOverride:
                    return "MapTaxCodeItemBranch";

                case LANRERIAIntUtility.LANRERIAMenuMaster.ItemBarCodeConfig:
                    return "MapItemBarcode";

                case LANRERIAIntUtility.LANRERIAMenuMaster.BusinessPartnerBalanceConfirmationStatus:
                    return "MstBusinessPartnerCL";

                case LANRERIAIntUtility.LANRERIAMenuMaster.ExciseRangeDefinition:
                    return "MstRateExcise";

                case LANRERIAIntUtility.LANRERIAMenuMaster.PayrollGLMapping:
                    return "PayMapPostingGL";

                case LANRERIAIntUtility.LANRERIAMenuMaster.ProcessFlowDefinition:
                    // The process flow definition uses MasterID as its ID column.
                    switch (RetrievalInfoType)
                    {
                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.Table:
                            return "MstFinProdProcessFlow";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.DetailTable:
                            return "MstFinProdProcessFlowInputDetail";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.GetID:
                            return "MasterID";
                    }
                    break;

                case LANRERIAIntUtility.LANRERIAMenuMaster.KittyConfig:
                    // KittyConfig uses KittyID as its ID column.
                    switch (RetrievalInfoType)
                    {
                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.Table:
                            return "POSMstKitty";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.DetailTable:
                            return "POSMstKittyDetail";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.GetID:
                            return "KittyID";
                    }
                    break;

                case LANRERIAIntUtility.LANRERIAMenuMaster.SalesTeamConfig:
                // Three sales team entries share one table.
                case LANRERIAIntUtility.LANRERIAMenuMaster.SalesTeamForMappingConfig:
                case LANRERIAIntUtility.LANRERIAMenuMaster.SALESMAN:
                    return "MstSalesTeam";

                case LANRERIAIntUtility.LANRERIAMenuMaster.LedgerAttributeConfig:
                case LANRERIAIntUtility.LANRERIAMenuMaster.LedgerAttributeGLConfigWithoutToEffectNexDate:
                    return "MstLedgerAttribute";

                case LANRERIAIntUtility.LANRERIAMenuMaster.ItemAttributeConfigGlobal:
                // The global, branch and company attribute entries share the table
                // ItemAttributeConfig uses near the top.
                case LANRERIAIntUtility.LANRERIAMenuMaster.ItemAttributeConfigBranch:
                case LANRERIAIntUtility.LANRERIAMenuMaster.ItemAttributeConfigCompany:
                    return "MstItemAttribute";

                case LANRERIAIntUtility.LANRERIAMenuMaster.ItemGroupConfig:
                // Item group entries, including the ledger group and asset group ones, share one
                // table for every type.
                case LANRERIAIntUtility.LANRERIAMenuMaster.ItemGroups:
                case LANRERIAIntUtility.LANRERIAMenuMaster.ItemGroupLvl1:
                case LANRERIAIntUtility.LANRERIAMenuMaster.ItemGroupLvl2:
                case LANRERIAIntUtility.LANRERIAMenuMaster.ItemGroupLvl3:
                case LANRERIAIntUtility.LANRERIAMenuMaster.ItemGroupLvl4:
                case LANRERIAIntUtility.LANRERIAMenuMaster.ItemGroupSubConfig:
                case LANRERIAIntUtility.LANRERIAMenuMaster.LedgerGroupAttributesConfig:
                case LANRERIAIntUtility.LANRERIAMenuMaster.ItemGroupAttributeConfig:
                case LANRERIAIntUtility.LANRERIAMenuMaster.AssetGroup:
                case LANRERIAIntUtility.LANRERIAMenuMaster.ITEM_GROUP:
                    return "MstItemGroup";

                case LANRERIAIntUtility.LANRERIAMenuMaster.ItemSubGroupConfig:
                // Item sub-group entries, including the asset sub-group one, share one table.
                case LANRERIAIntUtility.LANRERIAMenuMaster.ItemSubGroup:
                case LANRERIAIntUtility.LANRERIAMenuMaster.ItemSubGroupLvl1:
                case LANRERIAIntUtility.LANRERIAMenuMaster.ItemSubGroupLvl2:
                case LANRERIAIntUtility.LANRERIAMenuMaster.ItemSubGroupLvl3:
                case LANRERIAIntUtility.LANRERIAMenuMaster.ItemSubGroupLvl4:
                case LANRERIAIntUtility.LANRERIAMenuMaster.ItemSubGroupLedgerConfig:
                case LANRERIAIntUtility.LANRERIAMenuMaster.ItemSubGroupSubGroupConfig:
                case LANRERIAIntUtility.LANRERIAMenuMaster.ItemSubGroupAttributesConfig:
                case LANRERIAIntUtility.LANRERIAMenuMaster.AssetSubGroupConfigWithoutToEffectNexDate:
                    return "MstItemSubGroup";

                case LANRERIAIntUtility.LANRERIAMenuMaster.AllowedAnnualPerquisiteConfig:
                // The rate and limit entries share MstRate for every type.
                case LANRERIAIntUtility.LANRERIAMenuMaster.POSDiscountApprovalLimitConfig:
                case LANRERIAIntUtility.LANRERIAMenuMaster.POSRefundApprovalLimitConfig:
                case LANRERIAIntUtility.LANRERIAMenuMaster.GenericApprovalLimitGroupUserMapping:
                case LANRERIAIntUtility.LANRERIAMenuMaster.GenericApprovalLimitConfig:
                case LANRERIAIntUtility.LANRERIAMenuMaster.LoanInterestRangeConfigWithoutToEffectNexDate:
                case LANRERIAIntUtility.LANRERIAMenuMaster.LeaveEncashmentRateConfigWithoutToEffectNextDate:
                case LANRERIAIntUtility.LANRERIAMenuMaster.LTADeclaredAmount:
                case LANRERIAIntUtility.LANRERIAMenuMaster.GratuityRateConfig:
                case LANRERIAIntUtility.LANRERIAMenuMaster.BonusRateConfig:
                    return "MstRate";

                case LANRERIAIntUtility.LANRERIAMenuMaster.LateRulePayConfig:
                // Two late rule entries share one table.
                case LANRERIAIntUtility.LANRERIAMenuMaster.LateRuleTDSConfig:
                    return "PayMstLateRule";

                case LANRERIAIntUtility.LANRERIAMenuMaster.ItemConfig:
                // These entries get MstItem for every type. The ITEM group below answers GetMaster
                // only.
                case LANRERIAIntUtility.LANRERIAMenuMaster.ItemSubGroupLedgerGroupLevelConfig:
                case LANRERIAIntUtility.LANRERIAMenuMaster.ServiceConfig:
                case LANRERIAIntUtility.LANRERIAMenuMaster.LogisticItemConfig:
                case LANRERIAIntUtility.LANRERIAMenuMaster.AssetConfig:
                case LANRERIAIntUtility.LANRERIAMenuMaster.StandardControlParameterBranchWiseConfig:
                    return "MstItem";

                // MergeMaster's items (GetMaster) only: as a list's master they would keep the list to final-approved masters
                // (FWListFunction.ApprovalStatusInMasterTable), which the masters saved here are not.
                case LANRERIAIntUtility.LANRERIAMenuMaster.ITEM:
                case LANRERIAIntUtility.LANRERIAMenuMaster.STYLE:
                case LANRERIAIntUtility.LANRERIAMenuMaster.ITEM_UPDATION:
                case LANRERIAIntUtility.LANRERIAMenuMaster.ITEM_PANTONE_ISSUE_RECEIVE:
                case LANRERIAIntUtility.LANRERIAMenuMaster.ITEM_PANTONE_ISSUE_RETURN:
                case LANRERIAIntUtility.LANRERIAMenuMaster.ITEM_PANTONE_RECEIVE_ISSUE:
                    return RetrievalInfoType == LANRERIAIntUtility.LANRERIARetrievalInfoType.GetMaster ? "MstItem" : "";

                case LANRERIAIntUtility.LANRERIAMenuMaster.BusinessPartner:
                // These entries get MstBusinessPartner for every type. The CUSTOMER group below
                // answers GetMaster only, and the consignment group near the end also returns this
                // table.
                case LANRERIAIntUtility.LANRERIAMenuMaster.BusinessPartnerConfig:
                case LANRERIAIntUtility.LANRERIAMenuMaster.BusinessPartnerTDSLimitConfig:
                case LANRERIAIntUtility.LANRERIAMenuMaster.QCLab:
                case LANRERIAIntUtility.LANRERIAMenuMaster.TransporterConfig:
                case LANRERIAIntUtility.LANRERIAMenuMaster.SalesManPerformanceView:
                case LANRERIAIntUtility.LANRERIAMenuMaster.BusinessPartnerConfigUpdate:
                case LANRERIAIntUtility.LANRERIAMenuMaster.TaxRegistrationConfig:
                    return "MstBusinessPartner";

                // MergeMaster's parties (GetMaster) only: as a list's master they would keep the list to final-approved masters
                // (FWListFunction.ApprovalStatusInMasterTable), which the masters saved here are not.
                case LANRERIAIntUtility.LANRERIAMenuMaster.CUSTOMER:
                case LANRERIAIntUtility.LANRERIAMenuMaster.VENDOR:
                case LANRERIAIntUtility.LANRERIAMenuMaster.BUYER:
                case LANRERIAIntUtility.LANRERIAMenuMaster.AGENT:
                case LANRERIAIntUtility.LANRERIAMenuMaster.ACCOUNT_RECEIVABLE:
                case LANRERIAIntUtility.LANRERIAMenuMaster.ACCOUNT_PAYABLE:
                case LANRERIAIntUtility.LANRERIAMenuMaster.PARTY_UPDATION:
                    return RetrievalInfoType == LANRERIAIntUtility.LANRERIARetrievalInfoType.GetMaster ? "MstBusinessPartner" : "";

                // A second list of lookup entries on MstCommon, answered the same for every type.
                case LANRERIAIntUtility.LANRERIAMenuMaster.CashFlowHeadConfig:
                case LANRERIAIntUtility.LANRERIAMenuMaster.BookHeadWiseConfig:
                case LANRERIAIntUtility.LANRERIAMenuMaster.ExpenseCommonConfig:
                case LANRERIAIntUtility.LANRERIAMenuMaster.PaymentMethodConfig:
                case LANRERIAIntUtility.LANRERIAMenuMaster.BusinessPartnerPaymentTermConfig:
                case LANRERIAIntUtility.LANRERIAMenuMaster.BusinessPartnerPriceFactorRateConfig:
                case LANRERIAIntUtility.LANRERIAMenuMaster.ExciseRangeArea:
                case LANRERIAIntUtility.LANRERIAMenuMaster.PTSlabConfig:
                case LANRERIAIntUtility.LANRERIAMenuMaster.ITSlabConfig:
                case LANRERIAIntUtility.LANRERIAMenuMaster.LTASlabExemptionSetup:
                case LANRERIAIntUtility.LANRERIAMenuMaster.ReportGroupHeadConfig:
                case LANRERIAIntUtility.LANRERIAMenuMaster.OCNSeries:
                case LANRERIAIntUtility.LANRERIAMenuMaster.POSTransactionNumberSeries:
                case LANRERIAIntUtility.LANRERIAMenuMaster.ApprovalGroupConfig:
                case LANRERIAIntUtility.LANRERIAMenuMaster.LatePolicyConfig:
                case LANRERIAIntUtility.LANRERIAMenuMaster.LTASlabAmountCalculation:
                case LANRERIAIntUtility.LANRERIAMenuMaster.PerquisiteExemptRateSetup:
                case LANRERIAIntUtility.LANRERIAMenuMaster.BusinessPartnerCSTStatusConfig:
                case LANRERIAIntUtility.LANRERIAMenuMaster.CarForm:
                case LANRERIAIntUtility.LANRERIAMenuMaster.AutoMailSetup:
                case LANRERIAIntUtility.LANRERIAMenuMaster.POSCashDenomination:
                case LANRERIAIntUtility.LANRERIAMenuMaster.TransferBatchDefinition:
                case LANRERIAIntUtility.LANRERIAMenuMaster.ProductReworkCodeConfig:
                case LANRERIAIntUtility.LANRERIAMenuMaster.BudgetStage:
                case LANRERIAIntUtility.LANRERIAMenuMaster.PackingListSeries:
                case LANRERIAIntUtility.LANRERIAMenuMaster.ExistingAlphaTag:
                case LANRERIAIntUtility.LANRERIAMenuMaster.ReasonMaster:
                case LANRERIAIntUtility.LANRERIAMenuMaster.EnquiryOrderRejectionReasonConfig:
                case LANRERIAIntUtility.LANRERIAMenuMaster.AttendanceSMSConfig:
                case LANRERIAIntUtility.LANRERIAMenuMaster.PayrollItemLinkConfig:
                case LANRERIAIntUtility.LANRERIAMenuMaster.PayLetterTemplateConfig:
                case LANRERIAIntUtility.LANRERIAMenuMaster.ForTreeOnly:
                case LANRERIAIntUtility.LANRERIAMenuMaster.CarFormReceipt:
                case LANRERIAIntUtility.LANRERIAMenuMaster.ExistingAlphaTagCreation:
                case LANRERIAIntUtility.LANRERIAMenuMaster.PacketMarkup:
                case LANRERIAIntUtility.LANRERIAMenuMaster.IDProofMaster:
                case LANRERIAIntUtility.LANRERIAMenuMaster.ARSeries:
                case LANRERIAIntUtility.LANRERIAMenuMaster.RatioBreakupDetails:
                case LANRERIAIntUtility.LANRERIAMenuMaster.BusinessPartnerRetailProfile:
                case LANRERIAIntUtility.LANRERIAMenuMaster.BusinessPartnerRetailOwner:
                case LANRERIAIntUtility.LANRERIAMenuMaster.RetailProfile:
                case LANRERIAIntUtility.LANRERIAMenuMaster.LicenseCategory:
                case LANRERIAIntUtility.LANRERIAMenuMaster.ManufacturerBrand:
                case LANRERIAIntUtility.LANRERIAMenuMaster.CustomBuilder:
                case LANRERIAIntUtility.LANRERIAMenuMaster.GalleryTheme:
                case LANRERIAIntUtility.LANRERIAMenuMaster.WorkBench:
                case LANRERIAIntUtility.LANRERIAMenuMaster.ECommerceConfig:
                case LANRERIAIntUtility.LANRERIAMenuMaster.OpportunityCategory:
                case LANRERIAIntUtility.LANRERIAMenuMaster.BusinessPartnerAddressIndustryLevelConfig:
                case LANRERIAIntUtility.LANRERIAMenuMaster.TransporterCategory:
                case LANRERIAIntUtility.LANRERIAMenuMaster.ActivityInvolved:
                case LANRERIAIntUtility.LANRERIAMenuMaster.DesignationConfig:
                case LANRERIAIntUtility.LANRERIAMenuMaster.DepartmentConfig:
                case LANRERIAIntUtility.LANRERIAMenuMaster.GradeConfig:
                case LANRERIAIntUtility.LANRERIAMenuMaster.BankConfig:
                case LANRERIAIntUtility.LANRERIAMenuMaster.PackingTypeConfig:
                case LANRERIAIntUtility.LANRERIAMenuMaster.ColorConfig:
                case LANRERIAIntUtility.LANRERIAMenuMaster.SizeConfig:
                case LANRERIAIntUtility.LANRERIAMenuMaster.BrandConfig:
                case LANRERIAIntUtility.LANRERIAMenuMaster.SeasonConfig:
                case LANRERIAIntUtility.LANRERIAMenuMaster.QualityGradeConfig:
                case LANRERIAIntUtility.LANRERIAMenuMaster.PortConfig:
                case LANRERIAIntUtility.LANRERIAMenuMaster.CourierConfig:
                case LANRERIAIntUtility.LANRERIAMenuMaster.DocumentTypeConfig:
                case LANRERIAIntUtility.LANRERIAMenuMaster.LeadSourceConfig:
                case LANRERIAIntUtility.LANRERIAMenuMaster.IndustryTypeConfig:
                case LANRERIAIntUtility.LANRERIAMenuMaster.ComplaintTypeConfig:
                case LANRERIAIntUtility.LANRERIAMenuMaster.VisitPurposeConfig:
                case LANRERIAIntUtility.LANRERIAMenuMaster.PaymentModeConfig:
                case LANRERIAIntUtility.LANRERIAMenuMaster.DeliveryTermConfig:
                case LANRERIAIntUtility.LANRERIAMenuMaster.FreightTermConfig:
                case LANRERIAIntUtility.LANRERIAMenuMaster.InsuranceTypeConfig:
                case LANRERIAIntUtility.LANRERIAMenuMaster.MaritalStatusConfig:
                    return "MstCommon";

                case LANRERIAIntUtility.LANRERIAMenuMaster.OperationSpecificationMaster:
                    // The operation specification master uses OperationID as its ID column.
                    switch (RetrievalInfoType)
                    {
                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.Table:
                            return "MstOperationSpecification";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.DetailTable:
                            return "MstOperationSpecificationDependancy";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.GetID:
                            return "OperationID";
                    }
                    break;

                case LANRERIAIntUtility.LANRERIAMenuMaster.MobileEPGCLicenseValidity:
                    return "MstEPGCLicense";

                case LANRERIAIntUtility.LANRERIAMenuMaster.MobileROSCTLicenseValidity:
                    return "MstROSCTLLicense";

                // Payroll lookup entries share PayMstCommon for every type.
                case LANRERIAIntUtility.LANRERIAMenuMaster.PayStatutoryPT:
                case LANRERIAIntUtility.LANRERIAMenuMaster.PayStatutoryESIC:
                case LANRERIAIntUtility.LANRERIAMenuMaster.PayStatutoryPF:
                case LANRERIAIntUtility.LANRERIAMenuMaster.PayStatutoryLWF:
                case LANRERIAIntUtility.LANRERIAMenuMaster.ESICDispensary:
                case LANRERIAIntUtility.LANRERIAMenuMaster.Area:
                case LANRERIAIntUtility.LANRERIAMenuMaster.LoanTypeConfig:
                case LANRERIAIntUtility.LANRERIAMenuMaster.CategoryConfig:
                case LANRERIAIntUtility.LANRERIAMenuMaster.InterestTypeConfig:
                case LANRERIAIntUtility.LANRERIAMenuMaster.ChequeNumberConfig:
                case LANRERIAIntUtility.LANRERIAMenuMaster.ITDeductionSection:
                case LANRERIAIntUtility.LANRERIAMenuMaster.ITExemptionSection:
                case LANRERIAIntUtility.LANRERIAMenuMaster.Evaluation_Criteria:
                case LANRERIAIntUtility.LANRERIAMenuMaster.Evaluation_Component:
                case LANRERIAIntUtility.LANRERIAMenuMaster.Payroll_SetUp_EmployeeJoiningCheckListMaster:
                case LANRERIAIntUtility.LANRERIAMenuMaster.DesignationMaster:
                case LANRERIAIntUtility.LANRERIAMenuMaster.EmpDepartmentMaster:
                case LANRERIAIntUtility.LANRERIAMenuMaster.EmpSubDepartmentMaster:
                case LANRERIAIntUtility.LANRERIAMenuMaster.EmpGradeMaster:
                case LANRERIAIntUtility.LANRERIAMenuMaster.SalaryCode:
                case LANRERIAIntUtility.LANRERIAMenuMaster.PayGroup:
                case LANRERIAIntUtility.LANRERIAMenuMaster.EOLMaster:
                case LANRERIAIntUtility.LANRERIAMenuMaster.TaxRegimeMaster:
                    return "PayMstCommon";

                case LANRERIAIntUtility.LANRERIAMenuMaster.PetticoatTapingConfig:
                    return "PayMstIT_PTSlab";

                case LANRERIAIntUtility.LANRERIAMenuMaster.ParentChildMapping:
                // Two mapping entries share one table.
                case LANRERIAIntUtility.LANRERIAMenuMaster.GalleryParentChildMapping:
                    return "MstSalesTeamMapping";

                case LANRERIAIntUtility.LANRERIAMenuMaster.NarrationConfig:
                // The general and payroll narration entries share one table.
                case LANRERIAIntUtility.LANRERIAMenuMaster.PayNarrationConfig:
                    return "MstNarration";

                case LANRERIAIntUtility.LANRERIAMenuMaster.TradingPromotionConfig:
                    // Trading promotions use MasterID as their ID column.
                    switch (RetrievalInfoType)
                    {
                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.Table:
                            return "MstTradingPromotion";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.DetailTable:
                            return "MstTradingPromotionDetail";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.GetID:
                            return "MasterID";
                    }
                    break;

                case LANRERIAIntUtility.LANRERIAMenuMaster.MarkDownConfig:
                    // Markdowns use MasterID as their ID column.
                    switch (RetrievalInfoType)
                    {
                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.Table:
                            return "POSMstMarkDownUPMaster";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.DetailTable:
                            return "POSMstMarkDownUPMasterDetail";

                        case LANRERIAIntUtility.LANRERIARetrievalInfoType.GetID:
                            return "MasterID";
                    }
                    break;

                case LANRERIAIntUtility.LANRERIAMenuMaster.FreeBeePromotionConfig:
                    return "MstFreeBeePromotion";

                case LANRERIAIntUtility.LANRERIAMenuMaster.MasterBOMSetup:
                // Three BOM entries share the item BOM table.
                case LANRERIAIntUtility.LANRERIAMenuMaster.AssemblyNoBomAllowed:
                case LANRERIAIntUtility.LANRERIAMenuMaster.PackingMaterialIssueBOM:
                    return "MstItemBillOfMaterial";

                case LANRERIAIntUtility.LANRERIAMenuMaster.ItemLedgerMapping:
                // All ledger-mapping entries share MapItemGL.
                case LANRERIAIntUtility.LANRERIAMenuMaster.ItemLedgerMappingCommon:
                case LANRERIAIntUtility.LANRERIAMenuMaster.ItemLedgerMappingUnitWise:
                case LANRERIAIntUtility.LANRERIAMenuMaster.ItemLedgerMappingUnitWiseCommon:
                case LANRERIAIntUtility.LANRERIAMenuMaster.ItemGroupLevelLedgerMapping:
                case LANRERIAIntUtility.LANRERIAMenuMaster.ItemGroupLevelLedgerMappingCommon:
                case LANRERIAIntUtility.LANRERIAMenuMaster.ItemGroupLevelLedgerMappingSearch:
                    return "MapItemGL";

                case LANRERIAIntUtility.LANRERIAMenuMaster.AlertAddDayConfig:
                    // An explicit empty result, unlike unmatched entries, which log before
                    // returning empty.
                    return "";

                case LANRERIAIntUtility.LANRERIAMenuMaster.JobWorkMRP:
                // The consignment and party stock entries return the business partner table for
                // every type.
                case LANRERIAIntUtility.LANRERIAMenuMaster.ConsignmentSaleFollowUpInquiry:
                case LANRERIAIntUtility.LANRERIAMenuMaster.ConsignmentSaleFollowUpModify:
                case LANRERIAIntUtility.LANRERIAMenuMaster.ConsignmentSalesFollowupApproval:
                case LANRERIAIntUtility.LANRERIAMenuMaster.ConsignmentFollowupClosing:
                case LANRERIAIntUtility.LANRERIAMenuMaster.ConsignmentPostSales:
                case LANRERIAIntUtility.LANRERIAMenuMaster.ConsignmentReturn:
                case LANRERIAIntUtility.LANRERIAMenuMaster.ConsignmentPostSaleReturn:
                case LANRERIAIntUtility.LANRERIAMenuMaster.PartyPhysicalStockUpdation:
                    return "MstBusinessPartner";

                case LANRERIAIntUtility.LANRERIAMenuMaster.ConsignmentPartyAddress:
                    return "MstBusinessPartnerSub";

                case LANRERIAIntUtility.LANRERIAMenuMaster.PartyPhysicalStockUpdationInquiry:
                    // This inquiry returns the cash and bank voucher detail table for every type.
                    return "EtCBVoucherDetail";
            }

            // Every path that reaches this point returns an empty string after an
            // Information-level log entry. That includes unknown entries and known entries asked
            // for a retrieval type their nested switch does not answer. The entry's enum name and
            // hash code identify it, and for an int-backed enum the hash code is its numeric
            // value.
            LANRERIAIntUtility.LANRERIAMessageLogger.LogMessage("LANRERIAQueryUtility.GetTableName", "Menu Not found: " + EntryType.ToString() + " MenuID:" + EntryType.GetHashCode(), EventLogEntryType.Information, false, "");
            return string.Empty;
        }
    }
}
