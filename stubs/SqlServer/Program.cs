// Stand-in for SQL Server: a small TDS endpoint on 127.0.0.1 that hands each T-SQL statement to PostgreSQL.
//
// Start (one command):
//   dotnet run --project stubs/SqlServer -- --port 14330 --pg "Host=127.0.0.1;Port=5432;Username=syreza;Password=syreza;Database=syreza" [--script db/schema.sql ...]
//
// --port    TCP port on 127.0.0.1 to listen on (SQL Server clients connect with Server=127.0.0.1,14330).
// --pg      Npgsql connection string of the one PostgreSQL database; every SQL Server database is a schema in it.
// --script  T-SQL script run at start as `sqlcmd -i` would (batches split on GO lines); may be given several times.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace SqlServerStandIn
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = 14330;
            string pg = null;
            List<string> scripts = new List<string>();
            for (int i = 0; i < args.Length; i++)
            {
                switch (args[i])
                {
                    case "--port": port = int.Parse(args[++i]); break;
                    case "--pg": pg = args[++i]; break;
                    case "--script": scripts.Add(args[++i]); break;
                    default: Console.Error.WriteLine("unknown option " + args[i]); return 2;
                }
            }
            if (pg == null)
            {
                Console.Error.WriteLine("usage: --port N --pg \"<Npgsql connection string>\" [--script file.sql ...]");
                return 2;
            }

            Session.Setup(pg);
            foreach (string script in scripts)
            {
                RunScript(pg, script);
            }

            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("SQL Server stand-in listening on 127.0.0.1," + port);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                Thread thread = new Thread(() => new TdsConnection(client, pg).Run());
                thread.IsBackground = true;
                thread.Start();
            }
        }

        /// <summary>Runs a T-SQL script the way sqlcmd -i does: batches separated by GO lines, in one session.</summary>
        private static void RunScript(string pg, string path)
        {
            using (Session session = new Session(pg, "master"))
            {
                List<string> batch = new List<string>();
                List<string> lines = new List<string>(File.ReadAllLines(path));
                lines.Add("GO");
                foreach (string line in lines)
                {
                    if (line.Trim().Equals("GO", StringComparison.OrdinalIgnoreCase))
                    {
                        string text = string.Join("\n", batch);
                        batch.Clear();
                        if (text.Trim().Length == 0) { continue; }
                        try
                        {
                            session.Execute(text, null, new List<Outcome>());
                        }
                        catch (SqlError ex)
                        {
                            // as sqlcmd without -b: report the failed batch and go on with the next
                            Console.Error.WriteLine(path + ": " + ex.Message + "\n--- batch:\n" + text);
                        }
                    }
                    else
                    {
                        batch.Add(line);
                    }
                }
            }
            Console.WriteLine("ran " + path);
        }
    }
}
