// Stand-in for SQL Server: T-SQL split into statements and rewritten for PostgreSQL, as far as the project's SQL needs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace SqlServerStandIn
{
    public enum TokenKind { Word, Quoted, String, Number, Variable, Punct, Raw }

    public class Token
    {
        public TokenKind Kind;
        public string Text;     // words, numbers, punctuation: as written; strings and quoted names: the content
        public string Upper { get { return Kind == TokenKind.Word ? Text.ToUpperInvariant() : ""; } }
        public string Name { get { return Text; } }
        public Token(TokenKind kind, string text) { Kind = kind; Text = text; }
        public bool Is(string word) { return Kind == TokenKind.Word && Text.Equals(word, StringComparison.OrdinalIgnoreCase); }
        public bool IsPunct(string p) { return Kind == TokenKind.Punct && Text == p; }
    }

    public static class TSql
    {
        private static readonly HashSet<string> Starters = new HashSet<string> {
            "SELECT", "INSERT", "UPDATE", "DELETE", "USE", "CREATE", "ALTER", "DROP", "DECLARE", "SET", "IF", "ELSE", "BEGIN", "END",
            "EXEC", "EXECUTE", "TRUNCATE", "WITH", "COMMIT", "ROLLBACK", "MERGE", "PRINT", "RETURN", "WHILE" };

        // words PostgreSQL reserves that SQL Server code may use as plain column names
        private static readonly HashSet<string> PgReserved = new HashSet<string> {
            "LIMIT", "ONLY", "ANALYSE", "ANALYZE", "ARRAY", "BOTH", "LEADING", "TRAILING", "LATERAL", "WINDOW", "PLACING",
            "RETURNING", "VARIADIC", "DO", "SYMMETRIC", "ASYMMETRIC", "INITIALLY", "DEFERRABLE", "LOCALTIME", "LOCALTIMESTAMP" };

        private static readonly HashSet<string> TableHints = new HashSet<string> {
            "NOLOCK", "ROWLOCK", "UPDLOCK", "HOLDLOCK", "READUNCOMMITTED", "READCOMMITTED", "PAGLOCK", "TABLOCK", "TABLOCKX", "XLOCK", "READPAST", "INDEX", "NOWAIT" };

        #region Tokens and statements
        public static List<Token> Tokenize(string sql)
        {
            List<Token> tokens = new List<Token>();
            int i = 0;
            while (i < sql.Length)
            {
                char c = sql[i];
                if (char.IsWhiteSpace(c)) { i++; continue; }
                if (c == '-' && i + 1 < sql.Length && sql[i + 1] == '-')
                {
                    while (i < sql.Length && sql[i] != '\n') { i++; }
                    continue;
                }
                if (c == '/' && i + 1 < sql.Length && sql[i + 1] == '*')
                {
                    int end = sql.IndexOf("*/", i + 2, StringComparison.Ordinal);
                    i = end < 0 ? sql.Length : end + 2;
                    continue;
                }
                if ((c == 'N' || c == 'n') && i + 1 < sql.Length && sql[i + 1] == '\'') { i++; c = '\''; }
                if (c == '\'' || c == '[' || c == '"')
                {
                    char close = c == '[' ? ']' : c;
                    StringBuilder sb = new StringBuilder();
                    i++;
                    while (i < sql.Length)
                    {
                        if (sql[i] == close)
                        {
                            if (i + 1 < sql.Length && sql[i + 1] == close) { sb.Append(close); i += 2; continue; }
                            i++;
                            break;
                        }
                        sb.Append(sql[i++]);
                    }
                    tokens.Add(new Token(c == '\'' ? TokenKind.String : TokenKind.Quoted, sb.ToString()));
                    continue;
                }
                if (c == '0' && i + 1 < sql.Length && (sql[i + 1] == 'x' || sql[i + 1] == 'X'))
                {
                    int start = i + 2;
                    i = start;
                    while (i < sql.Length && Uri.IsHexDigit(sql[i])) { i++; }
                    tokens.Add(new Token(TokenKind.Raw, "'\\x" + sql.Substring(start, i - start) + "'::bytea"));
                    continue;
                }
                if (char.IsDigit(c) || (c == '.' && i + 1 < sql.Length && char.IsDigit(sql[i + 1])))
                {
                    int start = i;
                    while (i < sql.Length && (char.IsDigit(sql[i]) || sql[i] == '.')) { i++; }
                    if (i < sql.Length && (sql[i] == 'e' || sql[i] == 'E') && i + 1 < sql.Length && (char.IsDigit(sql[i + 1]) || sql[i + 1] == '-' || sql[i + 1] == '+'))
                    {
                        i += 2;
                        while (i < sql.Length && char.IsDigit(sql[i])) { i++; }
                    }
                    tokens.Add(new Token(TokenKind.Number, sql.Substring(start, i - start)));
                    continue;
                }
                if (char.IsLetter(c) || c == '_' || c == '#' || c == '@')
                {
                    int start = i;
                    i++;
                    while (i < sql.Length && (char.IsLetterOrDigit(sql[i]) || sql[i] == '_' || sql[i] == '#' || sql[i] == '@' || sql[i] == '$')) { i++; }
                    string word = sql.Substring(start, i - start);
                    tokens.Add(new Token(c == '@' ? TokenKind.Variable : TokenKind.Word, word));
                    continue;
                }
                string two = i + 1 < sql.Length ? sql.Substring(i, 2) : "";
                if (two == ">=" || two == "<=" || two == "<>" || two == "!=" || two == "::" || two == "||")
                {
                    tokens.Add(new Token(TokenKind.Punct, two));
                    i += 2;
                    continue;
                }
                tokens.Add(new Token(TokenKind.Punct, c.ToString()));
                i++;
            }
            return tokens;
        }

        public static bool IsTransactionWord(List<Token> stmt)
        {
            return stmt[0].Is("BEGIN") && stmt.Count > 1 && (stmt[1].Is("TRAN") || stmt[1].Is("TRANSACTION"));
        }

        /// <summary>Splits a batch into statements: at ';' and where a statement keyword starts a new one at depth 0.</summary>
        public static List<List<Token>> Split(List<Token> tokens)
        {
            List<List<Token>> statements = new List<List<Token>>();
            List<Token> current = new List<Token>();
            int depth = 0, caseDepth = 0;
            bool selectSeen = false;
            for (int i = 0; i < tokens.Count; i++)
            {
                Token t = tokens[i];
                if (t.IsPunct("(")) { depth++; }
                else if (t.IsPunct(")")) { depth--; }
                else if (t.IsPunct(";") && depth == 0)
                {
                    if (current.Count > 0) { statements.Add(current); }
                    current = new List<Token>();
                    caseDepth = 0; selectSeen = false;
                    continue;
                }
                else if (depth == 0 && t.Kind == TokenKind.Word)
                {
                    string w = t.Upper;
                    if (w == "CASE") { caseDepth++; }
                    if (current.Count > 0 && Starters.Contains(w) && StartsStatement(w, current, tokens, i, caseDepth, selectSeen))
                    {
                        statements.Add(current);
                        current = new List<Token>();
                        caseDepth = 0; selectSeen = false;
                    }
                    else if (w == "END" && caseDepth > 0) { caseDepth--; }
                    if (w == "SELECT" || w == "VALUES") { selectSeen = true; }
                }
                current.Add(t);
            }
            if (current.Count > 0) { statements.Add(current); }
            return statements;
        }

        private static bool StartsStatement(string w, List<Token> current, List<Token> tokens, int i, int caseDepth, bool selectSeen)
        {
            string first = current[0].Upper;
            Token prev = current[current.Count - 1];
            Token next = i + 1 < tokens.Count ? tokens[i + 1] : null;
            if (first == "IF" || first == "WHILE" || first == "ELSE" || first == "BEGIN" && current.Count == 1 || first == "END")
            {
                return w != "END" && w != "ELSE" || caseDepth == 0;
            }
            switch (w)
            {
                case "SELECT":
                    if (prev.Is("UNION") || prev.Is("ALL") || prev.Is("EXCEPT") || prev.Is("INTERSECT") || prev.Is("AS") || prev.IsPunct("(")) { return false; }
                    if ((first == "INSERT" || first == "WITH") && !selectSeen) { return false; }
                    return true;
                case "INSERT": case "UPDATE": case "DELETE":
                    return !(prev.Is("ON") && (first == "CREATE" || first == "ALTER")) && !prev.Is("THEN") && !prev.Is("FOR") && !prev.IsPunct(",") && first != "MERGE";
                case "SET":
                    return first != "UPDATE" && first != "ALTER" && first != "MERGE" && !(first == "CREATE" && (prev.Is("DELETE") || prev.Is("UPDATE")));
                case "ALTER": case "DROP":
                    return first != "ALTER";
                case "WITH":
                    return next != null && next.Kind == TokenKind.Word && !next.Is("CHECK") && !next.Is("NOCHECK") && first != "ALTER" && first != "CREATE";
                case "END": case "ELSE":
                    return caseDepth == 0;
                case "BEGIN":
                    return caseDepth == 0;
                default:
                    return true;
            }
        }

        private static int Match(List<Token> t, int open)
        {
            int depth = 0;
            for (int i = open; i < t.Count; i++)
            {
                if (t[i].IsPunct("(")) { depth++; }
                else if (t[i].IsPunct(")") && --depth == 0) { return i; }
            }
            throw new SqlError(102, "Incorrect syntax: unbalanced parentheses.");
        }

        private static List<List<Token>> Args(List<Token> t, int from, int to)
        {
            List<List<Token>> args = new List<List<Token>> { new List<Token>() };
            int depth = 0;
            for (int i = from; i < to; i++)
            {
                if (t[i].IsPunct("(")) { depth++; }
                else if (t[i].IsPunct(")")) { depth--; }
                else if (t[i].IsPunct(",") && depth == 0) { args.Add(new List<Token>()); continue; }
                args[args.Count - 1].Add(t[i]);
            }
            return args;
        }

        private static Token P(string text) { return new Token(TokenKind.Punct, text); }
        private static Token Raw(string text) { return new Token(TokenKind.Raw, text); }
        #endregion

        #region Types
        /// <summary>PostgreSQL spelling of a SQL Server type (name and its length/precision tokens), or null if not a type.</summary>
        private static string MapType(List<Token> type)
        {
            if (type.Count == 0 || type[0].Kind != TokenKind.Word && type[0].Kind != TokenKind.Quoted) { return null; }
            string name = type[0].Text.ToUpperInvariant();
            string args = type.Count > 1 ? string.Join("", type.Skip(1).Select(t => t.Text)) : "";
            switch (name)
            {
                // Length arguments are dropped, so VARCHAR(10) becomes citext with no limit and a
                // longer value is stored whole in this stub, whereas SQL Server rejects it with a
                // truncation error.
                case "NVARCHAR": case "VARCHAR": case "NCHAR": case "CHAR": case "NTEXT": case "TEXT": case "SYSNAME": case "XML": return "citext";
                case "UNIQUEIDENTIFIER": return "uuid";
                case "DATETIME": case "SMALLDATETIME": case "DATETIME2": return "timestamp";
                case "DATETIMEOFFSET": return "timestamptz";
                case "DATE": return "date";
                case "TIME": return "time";
                case "BIT": return "sqlbit";
                case "TINYINT": return "sqltinyint";
                case "SMALLINT": case "INT": case "INTEGER": case "BIGINT": return name.ToLowerInvariant();
                case "DECIMAL": case "NUMERIC": return "numeric" + args;
                case "MONEY": case "SMALLMONEY": return "numeric(19,4)";
                // FLOAT(n) always becomes double precision here, whereas SQL Server stores
                // FLOAT(1) through FLOAT(24) as real.
                case "FLOAT": return "double precision";
                case "REAL": return "real";
                case "IMAGE": case "VARBINARY": case "BINARY": case "TIMESTAMP": case "ROWVERSION": return "bytea";
                default: return null;
            }
        }

        /// <summary>Length of the type at position i: the name and its parenthesised arguments.</summary>
        private static int TypeLength(List<Token> t, int i)
        {
            return i + 1 < t.Count && t[i + 1].IsPunct("(") ? Match(t, i + 1) - i + 1 : 1;
        }
        #endregion

        #region Rewriting
        /// <summary>Rewrites one T-SQL statement (tokens) into PostgreSQL text.</summary>
        public static string ToPostgres(List<Token> stmt, Dictionary<string, object> parameters, string database)
        {
            List<Token> t = Rewrite(stmt, parameters);
            string first = t.Count > 0 ? t[0].Upper : "";
            if (first == "CREATE" || first == "ALTER") { t = Ddl(t); }
            if (first == "INSERT" && t.Count > 1 && !t[1].Is("INTO")) { t.Insert(1, new Token(TokenKind.Word, "INTO")); }
            if (first == "DELETE" && t.Count > 1 && !t[1].Is("FROM")) { t.Insert(1, new Token(TokenKind.Word, "FROM")); }
            return Emit(NullOrder(t), parameters);
        }

        /// <summary>ORDER BY items get SQL Server's NULL order: NULLs first going up, last going down.</summary>
        private static List<Token> NullOrder(List<Token> t)
        {
            List<Token> o = new List<Token>();
            Stack<int> orderDepths = new Stack<int>();
            int depth = 0;
            for (int i = 0; i <= t.Count; i++)
            {
                Token k = i < t.Count ? t[i] : null;
                bool ends = k == null || k.IsPunct(")") && depth == (orderDepths.Count > 0 ? orderDepths.Peek() : -1)
                    || k.Kind == TokenKind.Word && depth == (orderDepths.Count > 0 ? orderDepths.Peek() : -1)
                        && (k.Is("UNION") || k.Is("EXCEPT") || k.Is("INTERSECT") || k.Is("OFFSET") || k.Is("FOR") || k.Is("LIMIT"));
                bool next = k != null && k.IsPunct(",") && orderDepths.Count > 0 && orderDepths.Peek() == depth;
                while ((ends || next) && orderDepths.Count > 0 && orderDepths.Peek() == depth)
                {
                    o.Add(Raw(o[o.Count - 1].Is("DESC") ? "NULLS LAST" : "NULLS FIRST"));
                    if (next) { break; }
                    orderDepths.Pop();
                }
                if (k == null) { break; }
                if (k.IsPunct("(")) { depth++; }
                else if (k.IsPunct(")")) { depth--; }
                o.Add(k);
                if (k.Is("BY") && i > 0 && t[i - 1].Is("ORDER")) { orderDepths.Push(depth); }
            }
            while (orderDepths.Count > 0) { orderDepths.Pop(); }
            return o;
        }

        /// <summary>Function-level rewrites: CONVERT, CAST, DATEADD/DATEDIFF/DATEPART units, Db..Table, GetRowsINList lists, hints.</summary>
        private static List<Token> Rewrite(List<Token> t, Dictionary<string, object> parameters)
        {
            List<Token> o = new List<Token>();
            for (int i = 0; i < t.Count; i++)
            {
                Token k = t[i];
                bool call = i + 1 < t.Count && t[i + 1].IsPunct("(");
                // Db..Table -> Db.Table, Db.dbo.Table -> Db.Table, dbo.Table -> Table
                if (k.IsPunct(".") && i + 1 < t.Count && t[i + 1].IsPunct(".")) { o.Add(k); i++; continue; }
                if ((k.Is("dbo") || k.Kind == TokenKind.Quoted && k.Text.Equals("dbo", StringComparison.OrdinalIgnoreCase)) && i + 1 < t.Count && t[i + 1].IsPunct("."))
                {
                    i++;   // drop "dbo" and its dot: Db.dbo.Table keeps the first dot only
                    continue;
                }
                if (k.Is("CONVERT") && call)
                {
                    int close = Match(t, i + 1);
                    List<List<Token>> a = Args(t, i + 2, close);
                    string type = MapType(a[0]) ?? string.Join(" ", a[0].Select(x => x.Text));
                    // With a style argument the value is always cast to timestamp before
                    // convert_text, so a style given for float or money input is handled as a date
                    // style in this stub; SQL Server applies the style to the value's own type.
                    if (a.Count > 2 && type == "citext")
                    {
                        o.Add(Raw("convert_text")); o.Add(P("(")); o.Add(Raw("CAST")); o.Add(P("("));
                        o.AddRange(Rewrite(a[1], parameters)); o.Add(Raw("AS timestamp")); o.Add(P(")"));
                        o.Add(P(",")); o.AddRange(Rewrite(a[2], parameters)); o.Add(P(")"));
                    }
                    else
                    {
                        o.Add(Raw("CAST")); o.Add(P("(")); o.AddRange(Rewrite(a[1], parameters)); o.Add(Raw("AS " + type)); o.Add(P(")"));
                    }
                    i = close;
                    continue;
                }
                if (k.Is("CAST") && call)
                {
                    int close = Match(t, i + 1);
                    List<Token> inner = t.GetRange(i + 2, close - i - 2);
                    int asAt = -1, depth = 0;
                    for (int j = 0; j < inner.Count; j++)
                    {
                        if (inner[j].IsPunct("(")) { depth++; }
                        else if (inner[j].IsPunct(")")) { depth--; }
                        else if (depth == 0 && inner[j].Is("AS")) { asAt = j; }
                    }
                    if (asAt > 0)
                    {
                        List<Token> typeTokens = inner.GetRange(asAt + 1, inner.Count - asAt - 1);
                        o.Add(Raw("CAST")); o.Add(P("(")); o.AddRange(Rewrite(inner.GetRange(0, asAt), parameters));
                        o.Add(Raw("AS " + (MapType(typeTokens) ?? string.Join(" ", typeTokens.Select(x => x.Text))))); o.Add(P(")"));
                        i = close;
                        continue;
                    }
                }
                if ((k.Is("DATEADD") || k.Is("DATEDIFF") || k.Is("DATEPART")) && call)
                {
                    int close = Match(t, i + 1);
                    List<List<Token>> a = Args(t, i + 2, close);
                    o.Add(Raw(k.Text.ToLowerInvariant())); o.Add(P("("));
                    o.Add(new Token(TokenKind.String, a[0].Count > 0 ? a[0][0].Text : ""));
                    for (int j = 1; j < a.Count; j++)
                    {
                        o.Add(P(","));
                        bool dateArg = k.Is("DATEDIFF") || j == 2 && k.Is("DATEADD") || k.Is("DATEPART");
                        if (dateArg && a[j].Count == 1 && a[j][0].Kind == TokenKind.Number && a[j][0].Text == "0") { o.Add(Raw("'1900-01-01'::timestamp")); }
                        else if (dateArg && a[j].Count > 0 && a[j][0].Is("DATEDIFF"))
                        {
                            // a day number (DATEADD(d, 0, DATEDIFF(d, 0, x)) strips the time) counts from 1900-01-01
                            o.Add(Raw("'1900-01-01'::timestamp + interval '1 day' *")); o.Add(P("(")); o.AddRange(Rewrite(a[j], parameters)); o.Add(P(")"));
                        }
                        else { o.AddRange(Rewrite(a[j], parameters)); }
                    }
                    o.Add(P(")"));
                    i = close;
                    continue;
                }
                // ( SELECT * FROM GetRowsINList(@list) ) -> ( 'a', 'b', ... ): the values take the type of what they are compared with
                if (k.IsPunct("(") && i + 8 < t.Count && t[i + 1].Is("SELECT") && t[i + 2].IsPunct("*") && t[i + 3].Is("FROM") && t[i + 4].Is("GetRowsINList")
                    && t[i + 5].IsPunct("(") && t[i + 6].Kind == TokenKind.Variable && t[i + 7].IsPunct(")") && t[i + 8].IsPunct(")"))
                {
                    object list;
                    if (parameters != null && parameters.TryGetValue(t[i + 6].Text.TrimStart('@'), out list))
                    {
                        string[] items = Convert.ToString(list, CultureInfo.InvariantCulture).Split(',').Select(x => x.Trim().Trim('\'')).Where(x => x.Length > 0).ToArray();
                        o.Add(P("("));
                        if (items.Length == 0) { o.Add(Raw("NULL")); }
                        for (int j = 0; j < items.Length; j++)
                        {
                            if (j > 0) { o.Add(P(",")); }
                            o.Add(new Token(TokenKind.String, items[j]));
                        }
                        o.Add(P(")"));
                        i += 8;
                        continue;
                    }
                }
                // COLLATE x: text is citext, compared case-insensitively already
                if (k.Is("COLLATE") && i + 1 < t.Count) { i++; continue; }
                // table hints: WITH (NOLOCK)
                if (k.Is("WITH") && call && i + 2 < t.Count && TableHints.Contains(t[i + 2].Upper))
                {
                    i = Match(t, i + 1);
                    continue;
                }
                o.Add(k);
            }
            return o;
        }

        /// <summary>CREATE TABLE / ALTER TABLE / CREATE INDEX: SQL Server types and options to PostgreSQL.</summary>
        private static List<Token> Ddl(List<Token> t)
        {
            bool create = t[0].Is("CREATE");
            bool table = t.Count > 1 && t[1].Is("TABLE");
            List<Token> o = new List<Token>();
            int depth = 0;
            for (int i = 0; i < t.Count; i++)
            {
                Token k = t[i];
                Token prev = o.Count > 0 ? o[o.Count - 1] : null;
                if (k.IsPunct("(")) { depth++; }
                else if (k.IsPunct(")")) { depth--; }
                if (k.Is("CLUSTERED") || k.Is("NONCLUSTERED")) { continue; }
                if (create && table && (k.Is("ASC") || k.Is("DESC"))) { continue; }
                if ((k.Is("ON") || k.Is("TEXTIMAGE_ON")) && i + 1 < t.Count && t[i + 1].Text.Equals("PRIMARY", StringComparison.OrdinalIgnoreCase) && !(i + 2 < t.Count && t[i + 2].Is("KEY")))
                {
                    i++;
                    continue;
                }
                // The whole WITH (...) option list is dropped, so index or table options such as
                // IGNORE_DUP_KEY or FILLFACTOR do nothing in this stub, whereas SQL Server applies
                // them.
                if (k.Is("WITH") && i + 1 < t.Count && t[i + 1].IsPunct("(")) { i = Match(t, i + 1); continue; }
                if (k.Is("WITH") && i + 1 < t.Count && (t[i + 1].Is("CHECK") || t[i + 1].Is("NOCHECK"))) { i++; continue; }
                if (k.Is("IDENTITY"))
                {
                    // IDENTITY(seed, increment) loses its arguments, so numbering follows
                    // PostgreSQL's identity default of start 1 and step 1, whatever seed and
                    // increment SQL Server would use.
                    if (i + 1 < t.Count && t[i + 1].IsPunct("(")) { i = Match(t, i + 1); }
                    o.Add(Raw("GENERATED BY DEFAULT AS IDENTITY"));
                    continue;
                }
                // ALTER TABLE t ADD CONSTRAINT name DEFAULT (x) FOR col -> ALTER TABLE t ALTER COLUMN col SET DEFAULT (x)
                if (!create && k.Is("ADD") && i + 3 < t.Count && t[i + 1].Is("CONSTRAINT") && t[i + 3].Is("DEFAULT"))
                {
                    int forAt = t.FindIndex(i, x => x.Is("FOR"));
                    if (forAt > 0 && forAt + 1 < t.Count)
                    {
                        o.Add(Raw("ALTER COLUMN")); o.Add(t[forAt + 1]); o.Add(Raw("SET DEFAULT"));
                        o.AddRange(t.GetRange(i + 4, forAt - i - 4));
                        i = t.Count;
                        continue;
                    }
                }
                // ALTER TABLE t ALTER COLUMN c type [NOT] NULL
                if (!create && k.Is("COLUMN") && prev != null && prev.Is("ALTER") && i + 2 < t.Count)
                {
                    int len = TypeLength(t, i + 2);
                    string type = MapType(t.GetRange(i + 2, len));
                    if (type != null)
                    {
                        Token col = t[i + 1];
                        o.Add(k); o.Add(col); o.Add(Raw("TYPE " + type));
                        int j = i + 2 + len;
                        if (j < t.Count && t[j].Is("NOT")) { o.Add(P(",")); o.Add(Raw("ALTER COLUMN")); o.Add(col); o.Add(Raw("SET NOT NULL")); }
                        else if (j < t.Count && t[j].Is("NULL")) { o.Add(P(",")); o.Add(Raw("ALTER COLUMN")); o.Add(col); o.Add(Raw("DROP NOT NULL")); }
                        i = t.Count;
                        continue;
                    }
                }
                // a column definition: name followed by a SQL Server type
                bool columnPosition = prev != null && (prev.Kind == TokenKind.Word || prev.Kind == TokenKind.Quoted)
                    && o.Count > 1 && (create && table && depth == 1 && (o[o.Count - 2].IsPunct("(") || o[o.Count - 2].IsPunct(","))
                        || !create && depth == 0 && (o[o.Count - 2].Is("ADD") || o[o.Count - 2].IsPunct(",")));
                if (columnPosition && (k.Kind == TokenKind.Word || k.Kind == TokenKind.Quoted))
                {
                    int len = TypeLength(t, i);
                    string type = MapType(t.GetRange(i, len));
                    if (type == "bytea" && (k.Text.Equals("TIMESTAMP", StringComparison.OrdinalIgnoreCase) || k.Text.Equals("ROWVERSION", StringComparison.OrdinalIgnoreCase)))
                    {
                        type = "bigint DEFAULT nextval('public.sqlserver_rowversion')";   // only its order is used: a growing number
                    }
                    if (type != null)
                    {
                        if (!create && o[o.Count - 2].IsPunct(",")) { o.Insert(o.Count - 1, new Token(TokenKind.Word, "ADD")); }
                        o.Add(Raw(type));
                        i += len - 1;
                        continue;
                    }
                }
                o.Add(k);
            }
            return o;
        }

        /// <summary>Writes the tokens as PostgreSQL text: TOP n as LIMIT n, parameters as literals, [names] quoted.</summary>
        private static string Emit(List<Token> t, Dictionary<string, object> parameters)
        {
            StringBuilder sb = new StringBuilder();
            Stack<KeyValuePair<int, string>> limits = new Stack<KeyValuePair<int, string>>();
            int depth = 0;
            for (int i = 0; i < t.Count; i++)
            {
                Token k = t[i];
                if (k.IsPunct("("))
                {
                    depth++;
                }
                else if (k.IsPunct(")"))
                {
                    while (limits.Count > 0 && limits.Peek().Key == depth) { sb.Append(" LIMIT ").Append(limits.Pop().Value); }
                    depth--;
                }
                if (k.Is("TOP") && i > 0 && (t[i - 1].Is("SELECT") || t[i - 1].Is("DISTINCT") || t[i - 1].Is("ALL")) && i + 1 < t.Count)
                {
                    string count;
                    if (t[i + 1].IsPunct("("))
                    {
                        int close = Match(t, i + 1);
                        count = "(" + Emit(t.GetRange(i + 2, close - i - 2), parameters) + ")";
                        i = close;
                    }
                    else
                    {
                        count = Emit(t.GetRange(i + 1, 1), parameters);
                        i++;
                    }
                    // PERCENT is skipped, so TOP 10 PERCENT limits the result to 10 rows in this
                    // stub, whereas SQL Server returns ten percent of the rows.
                    if (i + 1 < t.Count && t[i + 1].Is("PERCENT")) { i++; }
                    limits.Push(new KeyValuePair<int, string>(depth, count));
                    continue;
                }
                sb.Append(' ');
                switch (k.Kind)
                {
                    case TokenKind.String: sb.Append('\'').Append(k.Text.Replace("'", "''")).Append('\''); break;
                    case TokenKind.Quoted: sb.Append('"').Append(k.Text.ToLowerInvariant().Replace("\"", "\"\"")).Append('"'); break;
                    case TokenKind.Word:
                        // a #temporary table is a PostgreSQL temporary table of the same (quoted) name
                        if (PgReserved.Contains(k.Upper) && !(i + 1 < t.Count && t[i + 1].IsPunct("(")) || k.Text.StartsWith("#")) { sb.Append('"').Append(k.Text.ToLowerInvariant()).Append('"'); }
                        else { sb.Append(k.Text); }
                        break;
                    case TokenKind.Variable:
                        object value;
                        if (parameters != null && parameters.TryGetValue(k.Text.TrimStart('@'), out value)) { sb.Append(Literal(value)); }
                        else { sb.Append(k.Text); }
                        break;
                    default: sb.Append(k.Text); break;
                }
            }
            while (limits.Count > 0) { sb.Append(" LIMIT ").Append(limits.Pop().Value); }
            return sb.ToString();
        }

        /// <summary>A parameter value as a PostgreSQL literal; strings stay untyped so they take the type of their use.</summary>
        public static string Literal(object value)
        {
            if (value == null || value is DBNull) { return "NULL"; }
            // NUL characters are stripped from string parameters here, whereas SQL Server keeps
            // them in the stored string.
            if (value is string) { return "'" + ((string)value).Replace("\0", "").Replace("'", "''") + "'"; }
            if (value is bool) { return (bool)value ? "1" : "0"; }
            if (value is DateTime)
            {
                DateTime d = (DateTime)value;
                return "'" + d.ToString(d.TimeOfDay.Ticks == 0 ? "yyyy-MM-dd" : "yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture) + "'";
            }
            if (value is Guid) { return "'" + value + "'"; }
            if (value is TimeSpan) { return "'" + ((TimeSpan)value).ToString("c", CultureInfo.InvariantCulture) + "'"; }
            if (value is byte[]) { return "'\\x" + BitConverter.ToString((byte[])value).Replace("-", "") + "'::bytea"; }
            string number = value is double ? ((double)value).ToString("R", CultureInfo.InvariantCulture)
                : value is float ? ((float)value).ToString("R", CultureInfo.InvariantCulture)
                : Convert.ToString(value, CultureInfo.InvariantCulture);
            return number.StartsWith("-") ? "(" + number + ")" : number;
        }
        #endregion
    }
}
