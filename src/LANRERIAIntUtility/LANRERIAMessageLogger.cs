/*
 * Builds one line from the current time, the entry type, the source and the message. The line
 * always goes to standard error and, when asked, is also appended to a file in the log folder. One
 * shared lock makes writers take turns, so lines from different threads never mix inside a file.
 * LogMessageException sends an exception's full text through LogMessage as an Error entry.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// Writes the program's messages and errors to the console and, when asked, to a daily log file in
    /// LogFiles (LANRERIA_yyyyMMdd.log, or the file name the caller gives).
    /// </summary>
    public static class LANRERIAMessageLogger
    {
        private static readonly object m_Lock = new object();

        public static void LogMessage(string source, string message, EventLogEntryType entryType, bool logInFile = true, string logFileName = "")
        {
            // The line is built outside the lock, so the timestamp is taken when the call is made,
            // not when the write happens.
            string strLine = string.Format("{0} [{1}] {2}: {3}", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"), entryType, source, message);
            lock (m_Lock)
            {
                // Any exception from the console or the file write is caught and dropped, so
                // logging never throws back to its caller.
                try
                {
                    Console.Error.WriteLine(strLine);
                    if (logInFile)
                    {
                        // Path.GetFileName keeps only the last part of a given name, so
                        // "sub/app.log" becomes "app.log" and the file always lands in the log
                        // folder.
                        string strFileName = string.IsNullOrWhiteSpace(logFileName) ? "LANRERIA_" + DateTime.Now.ToString("yyyyMMdd") + ".log" : Path.GetFileName(logFileName);
                        File.AppendAllText(Path.Combine(LANRERIAResourceUtility.GetPath(LANRERIAPath.LogFiles), strFileName), strLine + Environment.NewLine);
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        public static void LogMessageException(string source, Exception ex, bool logInFile = true)
        {
            // A null exception writes nothing at all.
            if (ex == null)
            {
                return;
            }
            LogMessage(source, ex.ToString(), EventLogEntryType.Error, logInFile);
        }
    }
}
