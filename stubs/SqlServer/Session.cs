// Stand-in for SQL Server: one client session on PostgreSQL (current database = schema, transaction, result sets).
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using Npgsql;

namespace SqlServerStandIn
{
    public enum SqlType { Bit, TinyInt, SmallInt, Int, BigInt, Real, Float, Decimal, DateTime, Date, Time, Guid, NVarChar, VarBinary }

    public class Column
    {
        public string Name;
        public SqlType Type;
        public int Scale;
    }

    /// <summary>What one statement gave back: a result set, a row count, or a change of database.</summary>
    public class Outcome
    {
        public List<Column> Columns;
        public List<object[]> Rows;
        public bool HasCount;
        public long Count;
        public string NewDatabase;
        public string OldDatabase;
        public string Command;
    }

    /// <summary>An error sent to the client as a TDS ERROR token (SqlException on the client side).</summary>
    public class SqlError : Exception
    {
        public int Number;
        public SqlError(int number, string message) : base(message) { Number = number; }
    }

    public class Session : IDisposable
    {
        // Functions and types PostgreSQL lacks, defined once in schema public (search_path is "<database>, public").
        private const string SetupSql = @"
CREATE EXTENSION IF NOT EXISTS citext;
CREATE SEQUENCE IF NOT EXISTS public.sqlserver_rowversion;
CREATE TABLE IF NOT EXISTS public.sqlserver_names (lower_name text PRIMARY KEY, name text NOT NULL);
DO $$ BEGIN CREATE DOMAIN sqlbit AS smallint; EXCEPTION WHEN duplicate_object THEN NULL; END $$;
DO $$ BEGIN CREATE DOMAIN sqltinyint AS smallint CHECK (VALUE BETWEEN 0 AND 255); EXCEPTION WHEN duplicate_object THEN NULL; END $$;
DO $$ BEGIN CREATE OPERATOR + (leftarg = text, rightarg = text, function = textcat); EXCEPTION WHEN duplicate_function OR duplicate_object THEN NULL; END $$;
CREATE OR REPLACE FUNCTION timestamp_add_days(timestamp, integer) RETURNS timestamp LANGUAGE sql IMMUTABLE AS 'SELECT $1 + $2 * interval ''1 day''';
CREATE OR REPLACE FUNCTION timestamp_sub_days(timestamp, integer) RETURNS timestamp LANGUAGE sql IMMUTABLE AS 'SELECT $1 - $2 * interval ''1 day''';
DO $$ BEGIN CREATE OPERATOR + (leftarg = timestamp, rightarg = integer, function = timestamp_add_days); EXCEPTION WHEN duplicate_function OR duplicate_object THEN NULL; END $$;
DO $$ BEGIN CREATE OPERATOR - (leftarg = timestamp, rightarg = integer, function = timestamp_sub_days); EXCEPTION WHEN duplicate_function OR duplicate_object THEN NULL; END $$;
CREATE OR REPLACE FUNCTION isnull(anycompatible, anycompatible) RETURNS anycompatible LANGUAGE sql IMMUTABLE AS 'SELECT coalesce($1, $2)';
CREATE OR REPLACE FUNCTION getdate() RETURNS timestamp LANGUAGE sql STABLE AS 'SELECT localtimestamp(3)';
CREATE OR REPLACE FUNCTION newid() RETURNS uuid LANGUAGE sql VOLATILE AS 'SELECT gen_random_uuid()';
CREATE OR REPLACE FUNCTION len(text) RETURNS int LANGUAGE sql IMMUTABLE AS 'SELECT length(rtrim($1))';
CREATE OR REPLACE FUNCTION charindex(text, text) RETURNS int LANGUAGE sql IMMUTABLE AS 'SELECT strpos(lower($2), lower($1))';
CREATE OR REPLACE FUNCTION charindex(text, text, int) RETURNS int LANGUAGE sql IMMUTABLE AS
  'SELECT CASE WHEN strpos(lower(substr($2, greatest($3, 1))), lower($1)) = 0 THEN 0 ELSE strpos(lower(substr($2, greatest($3, 1))), lower($1)) + greatest($3, 1) - 1 END';
CREATE OR REPLACE FUNCTION year(timestamp) RETURNS int LANGUAGE sql IMMUTABLE AS 'SELECT extract(year FROM $1)::int';
CREATE OR REPLACE FUNCTION month(timestamp) RETURNS int LANGUAGE sql IMMUTABLE AS 'SELECT extract(month FROM $1)::int';
CREATE OR REPLACE FUNCTION day(timestamp) RETURNS int LANGUAGE sql IMMUTABLE AS 'SELECT extract(day FROM $1)::int';
CREATE OR REPLACE FUNCTION replicate(text, int) RETURNS text LANGUAGE sql IMMUTABLE AS 'SELECT repeat($1, $2)';
CREATE OR REPLACE FUNCTION datefromparts(int, int, int) RETURNS date LANGUAGE sql IMMUTABLE AS 'SELECT make_date($1, $2, $3)';
CREATE OR REPLACE FUNCTION round(double precision, int) RETURNS double precision LANGUAGE sql IMMUTABLE AS 'SELECT round($1::numeric, $2)::double precision';
CREATE OR REPLACE FUNCTION getrowsinlist(text) RETURNS SETOF citext LANGUAGE sql IMMUTABLE AS
  'SELECT trim(x)::citext FROM unnest(string_to_array($1, '','')) AS x WHERE trim(x) <> ''''';
CREATE OR REPLACE FUNCTION object_id(text) RETURNS oid LANGUAGE sql STABLE AS
  'SELECT CASE WHEN lower($1) LIKE ''tempdb..#%'' THEN to_regclass(''pg_temp.""'' || substr(lower($1), 9) || ''""'')::oid
   ELSE to_regclass(replace(replace(replace(replace(lower($1), ''['', ''''), '']'', ''''), ''dbo.'', ''''), ''..'', ''.''))::oid END';
CREATE OR REPLACE FUNCTION col_length(text, text) RETURNS int LANGUAGE sql STABLE AS
  'SELECT attlen::int FROM pg_attribute WHERE attrelid = object_id($1) AND attname = lower($2) AND NOT attisdropped';
CREATE OR REPLACE FUNCTION dateadd(text, numeric, timestamp) RETURNS timestamp LANGUAGE sql IMMUTABLE AS $f$
SELECT CASE lower($1)
  WHEN 'year' THEN $3 + make_interval(years => $2::int) WHEN 'yy' THEN $3 + make_interval(years => $2::int) WHEN 'yyyy' THEN $3 + make_interval(years => $2::int)
  WHEN 'quarter' THEN $3 + make_interval(months => 3 * $2::int) WHEN 'qq' THEN $3 + make_interval(months => 3 * $2::int) WHEN 'q' THEN $3 + make_interval(months => 3 * $2::int)
  WHEN 'month' THEN $3 + make_interval(months => $2::int) WHEN 'mm' THEN $3 + make_interval(months => $2::int) WHEN 'm' THEN $3 + make_interval(months => $2::int)
  WHEN 'week' THEN $3 + $2 * interval '7 days' WHEN 'wk' THEN $3 + $2 * interval '7 days' WHEN 'ww' THEN $3 + $2 * interval '7 days'
  WHEN 'hour' THEN $3 + $2 * interval '1 hour' WHEN 'hh' THEN $3 + $2 * interval '1 hour'
  WHEN 'minute' THEN $3 + $2 * interval '1 minute' WHEN 'mi' THEN $3 + $2 * interval '1 minute' WHEN 'n' THEN $3 + $2 * interval '1 minute'
  WHEN 'second' THEN $3 + $2 * interval '1 second' WHEN 'ss' THEN $3 + $2 * interval '1 second' WHEN 's' THEN $3 + $2 * interval '1 second'
  WHEN 'millisecond' THEN $3 + $2 * interval '1 millisecond' WHEN 'ms' THEN $3 + $2 * interval '1 millisecond'
  ELSE $3 + trunc($2) * interval '1 day' END
$f$;
CREATE OR REPLACE FUNCTION datepart(text, timestamp) RETURNS int LANGUAGE sql IMMUTABLE AS $f$
SELECT CASE lower($1)
  WHEN 'year' THEN extract(year FROM $2) WHEN 'yy' THEN extract(year FROM $2) WHEN 'yyyy' THEN extract(year FROM $2)
  WHEN 'quarter' THEN extract(quarter FROM $2) WHEN 'qq' THEN extract(quarter FROM $2) WHEN 'q' THEN extract(quarter FROM $2)
  WHEN 'month' THEN extract(month FROM $2) WHEN 'mm' THEN extract(month FROM $2) WHEN 'm' THEN extract(month FROM $2)
  WHEN 'dayofyear' THEN extract(doy FROM $2) WHEN 'dy' THEN extract(doy FROM $2) WHEN 'y' THEN extract(doy FROM $2)
  WHEN 'week' THEN (extract(doy FROM $2)::int - 1 + extract(dow FROM date_trunc('year', $2))::int) / 7 + 1
  WHEN 'wk' THEN (extract(doy FROM $2)::int - 1 + extract(dow FROM date_trunc('year', $2))::int) / 7 + 1
  WHEN 'ww' THEN (extract(doy FROM $2)::int - 1 + extract(dow FROM date_trunc('year', $2))::int) / 7 + 1
  WHEN 'weekday' THEN extract(dow FROM $2) + 1 WHEN 'dw' THEN extract(dow FROM $2) + 1 WHEN 'w' THEN extract(dow FROM $2) + 1
  WHEN 'hour' THEN extract(hour FROM $2) WHEN 'hh' THEN extract(hour FROM $2)
  WHEN 'minute' THEN extract(minute FROM $2) WHEN 'mi' THEN extract(minute FROM $2) WHEN 'n' THEN extract(minute FROM $2)
  WHEN 'second' THEN floor(extract(second FROM $2)) WHEN 'ss' THEN floor(extract(second FROM $2)) WHEN 's' THEN floor(extract(second FROM $2))
  WHEN 'millisecond' THEN floor(extract(milliseconds FROM $2)) % 1000 WHEN 'ms' THEN floor(extract(milliseconds FROM $2)) % 1000
  ELSE extract(day FROM $2) END::int
$f$;
CREATE OR REPLACE FUNCTION datediff(text, timestamp, timestamp) RETURNS int LANGUAGE sql IMMUTABLE AS $f$
SELECT CASE
  WHEN lower($1) IN ('year', 'yy', 'yyyy') THEN extract(year FROM $3) - extract(year FROM $2)
  WHEN lower($1) IN ('quarter', 'qq', 'q') THEN (extract(year FROM $3) * 4 + extract(quarter FROM $3)) - (extract(year FROM $2) * 4 + extract(quarter FROM $2))
  WHEN lower($1) IN ('month', 'mm', 'm') THEN (extract(year FROM $3) * 12 + extract(month FROM $3)) - (extract(year FROM $2) * 12 + extract(month FROM $2))
  WHEN lower($1) IN ('week', 'wk', 'ww') THEN (($3::date - extract(dow FROM $3)::int) - ($2::date - extract(dow FROM $2)::int)) / 7
  WHEN lower($1) IN ('hour', 'hh') THEN (extract(epoch FROM date_trunc('hour', $3)) - extract(epoch FROM date_trunc('hour', $2))) / 3600
  WHEN lower($1) IN ('minute', 'mi', 'n') THEN (extract(epoch FROM date_trunc('minute', $3)) - extract(epoch FROM date_trunc('minute', $2))) / 60
  WHEN lower($1) IN ('second', 'ss', 's') THEN extract(epoch FROM date_trunc('second', $3)) - extract(epoch FROM date_trunc('second', $2))
  WHEN lower($1) IN ('millisecond', 'ms') THEN (extract(epoch FROM $3) - extract(epoch FROM $2)) * 1000
  ELSE $3::date - $2::date END::int
$f$;
-- sys.databases: one row per SQL Server database, which is a schema here (spelled as first created where known)
CREATE SCHEMA IF NOT EXISTS sys;
CREATE OR REPLACE VIEW sys.databases AS
  SELECT coalesce(s.name, n.nspname)::citext AS name, n.oid::int AS database_id
  FROM pg_namespace n LEFT JOIN public.sqlserver_names s ON s.lower_name = n.nspname
  WHERE n.nspname NOT IN ('public', 'sys', 'information_schema') AND n.nspname NOT LIKE 'pg\_%';
-- sys.tables, syscolumns, sys.indexes: the tables of the current database (schema) with their columns, each column's
-- SQL Server type code (xtype) and the primary key, as SQL Server's catalog views give them
CREATE OR REPLACE VIEW sys.tables AS
  SELECT coalesce(s.name, c.relname)::citext AS name, c.oid::int AS object_id, 'U'::citext AS type
  FROM pg_class c LEFT JOIN public.sqlserver_names s ON s.lower_name = c.relname
  WHERE c.relkind = 'r' AND c.relnamespace = current_schema()::regnamespace;
-- sysobjects: the same tables, as SQL Server's old catalog view gives them
CREATE OR REPLACE VIEW public.sysobjects AS
  SELECT object_id AS id, name, type AS xtype FROM sys.tables;
CREATE OR REPLACE VIEW public.syscolumns AS
  SELECT a.attrelid::int AS id, coalesce(s.name, a.attname)::citext AS name, a.attnum::int AS colid,
    (CASE t.typname WHEN 'uuid' THEN 36 WHEN 'date' THEN 40 WHEN 'sqltinyint' THEN 48 WHEN 'int2' THEN 52 WHEN 'int4' THEN 56
      WHEN 'float4' THEN 59 WHEN 'timestamp' THEN 61 WHEN 'float8' THEN 62 WHEN 'sqlbit' THEN 104 WHEN 'numeric' THEN 108
      WHEN 'int8' THEN 127 WHEN 'bytea' THEN 165 ELSE 231 END)::int AS xtype
  FROM pg_attribute a JOIN pg_type t ON t.oid = a.atttypid JOIN pg_class c ON c.oid = a.attrelid
    LEFT JOIN public.sqlserver_names s ON s.lower_name = a.attname
  WHERE a.attnum > 0 AND NOT a.attisdropped AND c.relkind = 'r';
CREATE OR REPLACE VIEW sys.indexes AS
  SELECT i.indrelid::int AS object_id, row_number() OVER (PARTITION BY i.indrelid ORDER BY i.indisprimary DESC, i.indexrelid)::int AS index_id,
    i.indisprimary AS is_primary_key
  FROM pg_index i;
CREATE OR REPLACE FUNCTION convert_text(timestamp, int) RETURNS text LANGUAGE sql IMMUTABLE AS $f$
SELECT CASE $2
  WHEN 101 THEN to_char($1, 'MM/DD/YYYY') WHEN 103 THEN to_char($1, 'DD/MM/YYYY') WHEN 104 THEN to_char($1, 'DD.MM.YYYY')
  WHEN 105 THEN to_char($1, 'DD-MM-YYYY') WHEN 106 THEN to_char($1, 'DD Mon YYYY') WHEN 108 THEN to_char($1, 'HH24:MI:SS')
  WHEN 111 THEN to_char($1, 'YYYY/MM/DD') WHEN 112 THEN to_char($1, 'YYYYMMDD') WHEN 23 THEN to_char($1, 'YYYY-MM-DD')
  WHEN 120 THEN to_char($1, 'YYYY-MM-DD HH24:MI:SS') WHEN 121 THEN to_char($1, 'YYYY-MM-DD HH24:MI:SS.MS')
  WHEN 126 THEN to_char($1, 'YYYY-MM-DD""T""HH24:MI:SS.MS')
  ELSE to_char($1, 'Mon DD YYYY HH12:MIAM') END
$f$;
";

        private readonly NpgsqlConnection connection;
        private readonly string loginDatabase;
        private NpgsqlTransaction transaction;
        private bool noCount;
        public string Database;

        // lower-case name -> spelling as written in CREATE/ALTER statements (kept in public.sqlserver_names), so result
        // columns keep SQL Server's case; a name written in the statement itself comes first
        private static readonly Dictionary<string, string> Spellings = new Dictionary<string, string>();

        public static void Setup(string pg)
        {
            using (NpgsqlConnection c = new NpgsqlConnection(pg))
            {
                c.Open();
                using (NpgsqlCommand cmd = new NpgsqlCommand(SetupSql, c)) { cmd.ExecuteNonQuery(); }
                // citext may have just been created: its type is unknown to the connections' type cache until reloaded
                c.ReloadTypes();
                using (NpgsqlCommand cmd = new NpgsqlCommand("SELECT lower_name, name FROM public.sqlserver_names", c))
                using (NpgsqlDataReader r = cmd.ExecuteReader())
                {
                    while (r.Read()) { Spellings[r.GetString(0)] = r.GetString(1); }
                }
            }
        }

        public Session(string pg, string database)
        {
            try
            {
                connection = new NpgsqlConnection(pg);
                connection.Open();
                Run("SET DateStyle = 'ISO, DMY'");
                Use(database);
                loginDatabase = database;
            }
            catch (Exception ex) when (!(ex is SqlError))
            {
                throw new SqlError(4060, ex.Message);
            }
        }

        public void Dispose()
        {
            connection.Dispose();
        }

        private void Run(string sql)
        {
            using (NpgsqlCommand cmd = new NpgsqlCommand(sql, connection, transaction)) { cmd.ExecuteNonQuery(); }
        }

        private static string Schema(string database)
        {
            return "\"" + database.ToLowerInvariant().Replace("\"", "") + "\"";
        }

        private void Use(string database)
        {
            // A database that does not exist is created as an empty schema on first use here. In
            // SQL Server, USE of a missing database fails, and so does a login to one.
            Run("CREATE SCHEMA IF NOT EXISTS " + Schema(database));
            Run("SET search_path TO " + Schema(database) + ", public");
            Database = database;
        }

        /// <summary>sp_reset_connection: back to the login's database and options, no open transaction.</summary>
        public void Reset()
        {
            // Temporary #tables were made with CREATE TEMP TABLE on the PostgreSQL connection, so
            // they survive this reset. SQL Server's sp_reset_connection drops them. Of the SET
            // options, only NOCOUNT is reset here.
            if (transaction != null) { Rollback(); }
            noCount = false;
            if (Database != loginDatabase) { Use(loginDatabase); }
        }

        #region Transactions
        public void Begin()
        {
            // A second BEGIN TRANSACTION does nothing here, so the first COMMIT ends all the work.
            // In SQL Server each BEGIN raises @@TRANCOUNT, and only the outermost COMMIT commits.
            if (transaction == null) { transaction = connection.BeginTransaction(); }
        }

        public void Commit()
        {
            if (transaction == null) { throw new SqlError(3902, "The COMMIT TRANSACTION request has no corresponding BEGIN TRANSACTION."); }
            try { transaction.Commit(); }
            catch (PostgresException ex) { throw new SqlError(3902, ex.MessageText); }
            finally { transaction = null; }
        }

        public void Rollback()
        {
            if (transaction == null) { throw new SqlError(3903, "The ROLLBACK TRANSACTION request has no corresponding BEGIN TRANSACTION."); }
            try { transaction.Rollback(); }
            finally { transaction = null; }
        }
        #endregion

        /// <summary>Runs one T-SQL batch; each statement adds its outcome; an error throws SqlError after the earlier outcomes.</summary>
        public void Execute(string tsql, Dictionary<string, object> parameters, List<Outcome> outcomes)
        {
            List<List<Token>> statements = TSql.Split(TSql.Tokenize(tsql));
            bool skipNext = false;     // IF condition was false: skip the next statement (or BEGIN ... END block)
            bool? lastIf = null;       // result of the last IF, for ELSE
            Dictionary<int, int> loops = new Dictionary<int, int>();   // last statement of a WHILE body -> the WHILE
            // the batch's local variables (DECLARE @x) are read as its parameters are
            parameters = parameters ?? new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            for (int i = 0; i < statements.Count; i++)
            {
                int loop;
                if (i > 0 && loops.TryGetValue(i - 1, out loop)) { i = loop; }
                List<Token> stmt = statements[i];
                string first = stmt[0].Upper;
                if (skipNext)
                {
                    skipNext = false;
                    if (first == "BEGIN" && !TSql.IsTransactionWord(stmt)) { i = SkipBlock(statements, i); }
                    continue;
                }
                if (first == "ELSE")
                {
                    stmt.RemoveAt(0);
                    bool run = lastIf == false;
                    lastIf = null;
                    if (stmt.Count == 0) { skipNext = !run; continue; }
                    if (!run)
                    {
                        if (stmt[0].Upper == "BEGIN") { i = SkipBlock(statements, i); }
                        continue;
                    }
                    first = stmt[0].Upper;
                }
                if (first == "END" || (first == "BEGIN" && !TSql.IsTransactionWord(stmt))) { continue; }
                try
                {
                    if (first == "WHILE")
                    {
                        string condition = TSql.ToPostgres(stmt.Skip(1).ToList(), parameters, Database);
                        bool run = Convert.ToBoolean(Scalar("SELECT CASE WHEN " + condition + " THEN true ELSE false END"));
                        int end = i + 1 < statements.Count && statements[i + 1][0].Upper == "BEGIN" && !TSql.IsTransactionWord(statements[i + 1]) ? SkipBlock(statements, i + 1) : i + 1;
                        if (run) { loops[end] = i; }
                        else { loops.Remove(end); i = end; }
                        continue;
                    }
                    if (first == "DECLARE" && stmt.Count > 1 && stmt[1].Kind == TokenKind.Variable)
                    {
                        int eq = stmt.FindIndex(t => t.IsPunct("="));
                        parameters[stmt[1].Text.TrimStart('@')] = eq < 0 ? null : Scalar("SELECT " + TSql.ToPostgres(stmt.Skip(eq + 1).ToList(), parameters, Database));
                        outcomes.Add(new Outcome());
                        continue;
                    }
                    if (first == "SET" && stmt.Count > 3 && stmt[1].Kind == TokenKind.Variable && stmt[2].IsPunct("="))
                    {
                        parameters[stmt[1].Text.TrimStart('@')] = Scalar("SELECT " + TSql.ToPostgres(stmt.Skip(3).ToList(), parameters, Database));
                        outcomes.Add(new Outcome());
                        continue;
                    }
                    if (first == "IF")
                    {
                        string condition = TSql.ToPostgres(stmt.Skip(1).ToList(), parameters, Database);
                        lastIf = Convert.ToBoolean(Scalar("SELECT CASE WHEN " + condition + " THEN true ELSE false END"));
                        skipNext = lastIf == false;
                        continue;
                    }
                    lastIf = null;
                    ExecuteStatement(stmt, parameters, outcomes);
                }
                catch (PostgresException ex)
                {
                    throw new SqlError(ex.SqlState == "23505" ? 2627 : ex.SqlState == "23503" ? 547 : ex.SqlState == "42P01" ? 208 : 50000,
                        ex.MessageText + " [PostgreSQL " + ex.SqlState + "]");
                }
                catch (Exception ex) when (!(ex is SqlError))
                {
                    throw new SqlError(50000, ex.Message);
                }
            }
        }

        private static int SkipBlock(List<List<Token>> statements, int i)
        {
            int depth = 0;
            for (; i < statements.Count; i++)
            {
                string first = statements[i][0].Upper;
                if (first == "ELSE" && statements[i].Count > 1) { first = statements[i][1].Upper; }
                if (first == "BEGIN" && !TSql.IsTransactionWord(statements[i])) { depth++; }
                else if (first == "END" && --depth == 0) { return i; }
            }
            return i;
        }

        private object Scalar(string sql)
        {
            using (NpgsqlCommand cmd = new NpgsqlCommand(sql, connection, transaction)) { return cmd.ExecuteScalar(); }
        }

        private void ExecuteStatement(List<Token> stmt, Dictionary<string, object> parameters, List<Outcome> outcomes)
        {
            string first = stmt[0].Upper;
            string second = stmt.Count > 1 ? stmt[1].Upper : "";
            if (first == "USE")
            {
                string old = Database;
                Use(stmt[1].Name);
                outcomes.Add(new Outcome { NewDatabase = Database, OldDatabase = old });
                return;
            }
            if (first == "CREATE" && second == "DATABASE")
            {
                // An existing database is not an error here. SQL Server's CREATE DATABASE fails
                // when the name is already taken.
                Run("CREATE SCHEMA IF NOT EXISTS " + Schema(stmt[2].Name));
                KeepSpellings(new Dictionary<string, string> { { stmt[2].Name.ToLowerInvariant(), stmt[2].Name } });   // for sys.databases
                outcomes.Add(new Outcome());
                return;
            }
            if (first == "PRINT")
            {
                // PRINT sends no message to the client here, while SQL Server returns the printed
                // text as an informational message.
                outcomes.Add(new Outcome());
                return;
            }
            if (first == "SET")
            {
                if (second == "NOCOUNT") { noCount = stmt.Count > 2 && stmt[2].Upper == "ON"; }
                if (second == "IDENTITY_INSERT" && stmt[stmt.Count - 1].Upper == "OFF")
                {
                    // rows were inserted with their own identity values: move the identity sequences past them
                    string table = string.Join("", stmt.Skip(2).Take(stmt.Count - 3).Select(x => x.Text)).ToLowerInvariant().Replace("dbo.", "");
                    string quoted = table.Replace("'", "''");
                    object column = Scalar("SELECT attname FROM pg_attribute WHERE attrelid = '" + quoted + "'::regclass AND attidentity <> ''");
                    if (column != null)
                    {
                        Run("SELECT setval(pg_get_serial_sequence('" + quoted + "', '" + column + "'), (SELECT max(\"" + column + "\") FROM " + table + "))");
                    }
                }
                outcomes.Add(new Outcome());   // SET options of SQL Server: nothing to do in PostgreSQL
                return;
            }
            if (TSql.IsTransactionWord(stmt) || first == "COMMIT" || first == "ROLLBACK")
            {
                if (first == "BEGIN") { Begin(); }
                else if (first == "COMMIT") { Commit(); }
                else { Rollback(); }
                outcomes.Add(new Outcome());
                return;
            }
            if (first == "ALTER" && stmt.Any(t => t.Upper == "CHECK" || t.Upper == "NOCHECK") && stmt.Any(t => t.Upper == "CONSTRAINT") && !stmt.Any(t => t.Upper == "ADD"))
            {
                outcomes.Add(new Outcome());   // ALTER TABLE .. [NO]CHECK CONSTRAINT: constraints are always checked here
                return;
            }

            Dictionary<string, string> spellings = new Dictionary<string, string>();
            foreach (Token t in stmt)
            {
                if ((t.Kind == TokenKind.Word || t.Kind == TokenKind.Quoted) && !spellings.ContainsKey(t.Name.ToLowerInvariant())) { spellings[t.Name.ToLowerInvariant()] = t.Name; }
            }
            string sql = TSql.ToPostgres(stmt, parameters, Database);
            if (first == "CREATE" && second == "TABLE" && stmt.Count > 2 && stmt[2].Text.StartsWith("#"))
            {
                sql = System.Text.RegularExpressions.Regex.Replace(sql, @"^\s*CREATE\s+TABLE", "CREATE TEMP TABLE", System.Text.RegularExpressions.RegexOptions.IgnoreCase);   // #name: a table of the session
            }
            using (NpgsqlCommand cmd = new NpgsqlCommand(sql, connection, transaction))
            using (NpgsqlDataReader reader = ExecuteReader(cmd))
            {
                if (reader.FieldCount > 0)
                {
                    outcomes.Add(Read(reader, spellings));
                }
                else
                {
                    reader.Close();
                    bool dml = first == "INSERT" || first == "UPDATE" || first == "DELETE" || first == "MERGE" || first == "WITH";
                    outcomes.Add(new Outcome { HasCount = dml && !noCount, Count = Math.Max(0, reader.RecordsAffected), Command = first });
                    if (first == "CREATE" || first == "ALTER")
                    {
                        lock (Domains) { Domains.Clear(); }   // column types may have changed
                        KeepSpellings(spellings);
                    }
                }
            }
        }

        // (table oid, column number) -> domain name (sqlbit, sqltinyint) or "" for a column of a plain type
        private static readonly Dictionary<string, string> Domains = new Dictionary<string, string>();

        private static NpgsqlDataReader ExecuteReader(NpgsqlCommand cmd)
        {
            try
            {
                return cmd.ExecuteReader();
            }
            catch (PostgresException ex)
            {
                Console.Error.WriteLine("failed (" + ex.SqlState + " " + ex.MessageText + "): " + cmd.CommandText);
                throw;
            }
        }

        private void KeepSpellings(Dictionary<string, string> spellings)
        {
            foreach (KeyValuePair<string, string> name in spellings)
            {
                lock (Spellings) { Spellings[name.Key] = name.Value; }
                using (NpgsqlCommand cmd = new NpgsqlCommand("INSERT INTO public.sqlserver_names VALUES (@l, @n) ON CONFLICT (lower_name) DO UPDATE SET name = @n", connection, transaction))
                {
                    cmd.Parameters.AddWithValue("l", name.Key);
                    cmd.Parameters.AddWithValue("n", name.Value);
                    cmd.ExecuteNonQuery();
                }
            }
        }

        private Outcome Read(NpgsqlDataReader reader, Dictionary<string, string> spellings)
        {
            // A result set always reports its row count here, even after SET NOCOUNT ON. In SQL
            // Server that option also suppresses the count for SELECT.
            Outcome outcome = new Outcome { Columns = new List<Column>(), Rows = new List<object[]>(), HasCount = true };
            var schema = reader.GetColumnSchema();
            List<string> domainKeys = new List<string>();
            for (int i = 0; i < reader.FieldCount; i++)
            {
                Column column = new Column { Name = reader.GetName(i) };
                string spelled;
                if (spellings.TryGetValue(column.Name, out spelled)) { column.Name = spelled; }
                else { lock (Spellings) { if (Spellings.TryGetValue(column.Name, out spelled)) { column.Name = spelled; } } }
                string type = System.Text.RegularExpressions.Regex.Replace(reader.GetDataTypeName(i), @"\(.*?\)", "").Trim();
                bool fromTable = schema[i].TableOID != 0;
                column.Type = MapType(type, fromTable);
                // The reported scale is capped at 10, although SQL Server decimals allow up to 38.
                // It then grows to the largest scale among the values read. For example, the
                // column's declared scale 2 and a value 1.2345 give a scale of 4.
                column.Scale = column.Type == SqlType.Decimal ? Math.Min(schema[i].NumericScale ?? 0, 10) : 0;
                domainKeys.Add(fromTable && type == "smallint" ? schema[i].TableOID + ":" + schema[i].ColumnAttributeNumber : null);
                outcome.Columns.Add(column);
            }
            while (reader.Read())
            {
                object[] row = new object[reader.FieldCount];
                for (int i = 0; i < row.Length; i++)
                {
                    if (reader.IsDBNull(i)) { row[i] = null; continue; }
                    Column column = outcome.Columns[i];
                    switch (column.Type)
                    {
                        case SqlType.NVarChar: row[i] = ToText(reader.GetValue(i)); break;
                        case SqlType.Decimal:
                            decimal d = reader.GetDecimal(i);
                            row[i] = d;
                            column.Scale = Math.Max(column.Scale, Math.Min(((decimal.GetBits(d)[3] >> 16) & 0xFF), 10));
                            break;
                        case SqlType.DateTime: row[i] = Convert.ToDateTime(reader.GetValue(i)); break;
                        case SqlType.Date: row[i] = reader.GetDateTime(i); break;
                        case SqlType.Time: row[i] = reader.GetTimeSpan(i); break;
                        default: row[i] = reader.GetValue(i); break;
                    }
                }
                outcome.Rows.Add(row);
            }
            reader.Close();
            // smallint columns of a table may be declared bit or tinyint (domains over smallint)
            for (int i = 0; i < domainKeys.Count; i++)
            {
                if (domainKeys[i] == null) { continue; }
                string domain;
                lock (Domains) { Domains.TryGetValue(domainKeys[i], out domain); }
                if (domain == null)
                {
                    string[] key = domainKeys[i].Split(':');
                    domain = Convert.ToString(Scalar("SELECT t.typname FROM pg_attribute a JOIN pg_type t ON t.oid = a.atttypid WHERE a.attrelid = " + key[0] + " AND a.attnum = " + key[1])) ?? "";
                    lock (Domains) { Domains[domainKeys[i]] = domain; }
                }
                if (domain == "sqlbit") { outcome.Columns[i].Type = SqlType.Bit; }
                else if (domain == "sqltinyint") { outcome.Columns[i].Type = SqlType.TinyInt; }
            }
            outcome.Count = outcome.Rows.Count;
            return outcome;
        }

        private static SqlType MapType(string type, bool fromTable)
        {
            switch (type)
            {
                case "boolean": return SqlType.Bit;
                case "smallint": return SqlType.SmallInt;
                case "integer": return SqlType.Int;
                case "bigint": return fromTable ? SqlType.BigInt : SqlType.Int;   // COUNT(*) and SUM(int) are int in SQL Server
                case "real": return SqlType.Real;
                case "double precision": return SqlType.Float;
                case "numeric": case "money": return SqlType.Decimal;
                case "date": return SqlType.Date;
                case "time without time zone": return SqlType.Time;
                case "uuid": return SqlType.Guid;
                case "bytea": return SqlType.VarBinary;
            }
            if (type.StartsWith("timestamp")) { return SqlType.DateTime; }
            return SqlType.NVarChar;
        }

        public static string ToText(object value)
        {
            if (value is DateTime) { return ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture); }
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }
    }
}
