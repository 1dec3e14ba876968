/*
 * Finds the program's working folders, saves files into them and turns message keys into display
 * text. Folder paths are built from GetRootPath plus a fixed folder name and are created on demand
 * by GetPath; GetFilePath and SaveFile build on that. Text lookup first checks LoadStrings, which
 * reads the strings file once under a lock and caches it for the life of the process. It then
 * falls back to the menu-name table built by reflection when the type initializes, and finally to
 * KeyToWords.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Reflection;
using System.Text;
using System.Xml;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// The program's folders and its message texts. Folders stand under the program's folder (or under the
    /// folder the appSetting "ResourcePath" names) and are made on first use. Message texts are read from
    /// Config\LANRERIAStrings.xml (&lt;Strings&gt;&lt;String Key="..." Module="..." Type="..."&gt;text&lt;/String&gt;);
    /// a key that is not there reads as the key itself in words ("MsgNoRecord" gives "No Record"), a name of a
    /// LANRERIAMenuMaster value as the name the enum declares first for that value ("FORM_LM_MST_6" gives "Party"),
    /// and a report heading (string type "ReportHeading") or a menu caption (string type "MenuCaption") as typed.
    /// </summary>
    public static class LANRERIAResourceUtility
    {
        private static readonly object m_Lock = new object();
        /// <summary>
        /// Null until the first lookup. Once set, it is never reloaded, even when it was set to an
        /// empty dictionary after a missing or bad file.
        /// </summary>
        private static Dictionary<string, string> m_Strings = null;
        /// <summary>
        /// Built while the type initializes, before any method runs.
        /// </summary>
        private static readonly Dictionary<string, string> m_MenuNames = LoadMenuNames();

        public static string GetRootPath()
        {
            string strRoot = ConfigurationManager.AppSettings["ResourcePath"];
            if (string.IsNullOrWhiteSpace(strRoot))
            {
                strRoot = AppDomain.CurrentDomain.BaseDirectory;
            }
            // Trailing separators are removed, so settings of D:\Res\ and D:\Res give the same
            // root.
            return strRoot.TrimEnd('\\', '/');
        }

        private static string GetFolderName(LANRERIAPath path)
        {
            switch (path)
            {
                case LANRERIAPath.Config: return "Config";
                case LANRERIAPath.LogFiles: return "LogFiles";
                case LANRERIAPath.TempFile: return "TempFile";
                case LANRERIAPath.DataReportRepositoryPath: return "DataReportRepository";
                case LANRERIAPath.FolderReports: return "Reports";
                case LANRERIAPath.RootPathExcelImportFormat: return "ExcelImportFormat";
                case LANRERIAPath.WebAmazonFolder: return "WebAmazon";
                case LANRERIAPath.FCAGSTFilingLogFolderPath: return "GSTFilingLog";
                case LANRERIAPath.InternalFolder: return "Internal";
            }
            // Any other value uses its enum name as the folder name.
            return path.ToString();
        }

        /// <summary>The folder, without a closing separator; made if missing.</summary>
        public static string GetPath(LANRERIAPath path)
        {
            string strPath = Path.Combine(GetRootPath(), GetFolderName(path));
            try
            {
                // Errors while creating the folder are ignored, so the path is returned even when
                // the folder could not be made.
                if (!Directory.Exists(strPath))
                {
                    Directory.CreateDirectory(strPath);
                }
            }
            catch (Exception)
            {
            }
            return strPath;
        }

        /// <summary>A path in the folder for the suggested name that names no file yet ("a.pdf", then "a(1).pdf" ...).</summary>
        public static string GetFilePath(string folder, string suggestedFileName)
        {
            string strName = Path.GetFileNameWithoutExtension(suggestedFileName ?? string.Empty);
            string strExt = Path.GetExtension(suggestedFileName ?? string.Empty);
            // A blank or null name becomes a new GUID, and any extension given is kept.
            if (string.IsNullOrWhiteSpace(strName))
            {
                strName = Guid.NewGuid().ToString();
            }
            string strPath = Path.Combine(folder, strName + strExt);
            int iIndex = 1;
            // Tries numbered names until one is free: with report.xlsx and report(1).xlsx present,
            // the result is report(2).xlsx. The name is only checked, not reserved.
            while (File.Exists(strPath))
            {
                strPath = Path.Combine(folder, strName + "(" + iIndex + ")" + strExt);
                iIndex++;
            }
            return strPath;
        }

        /// <summary>Writes the bytes to the file name in the folder; false with the reason when it cannot.</summary>
        public static bool SaveFile(LANRERIAPath path, string fileName, byte[] content, out string filePath, out string errorInfo)
        {
            errorInfo = string.Empty;
            // Path.GetFileName keeps only the last part, so sub\x.txt is written as x.txt directly
            // in the folder. filePath is set even when the write fails.
            filePath = Path.Combine(GetPath(path), Path.GetFileName(fileName ?? string.Empty));
            try
            {
                // An existing file with that name is overwritten, and null content writes an empty
                // file.
                File.WriteAllBytes(filePath, content ?? new byte[0]);
                return true;
            }
            catch (Exception ex)
            {
                errorInfo = ex.Message;
                return false;
            }
        }

        public static string GetStringValue(string key)
        {
            // Passes no module, so only entries without a Module attribute can match.
            return GetStringValue(string.Empty, key, string.Empty);
        }

        public static string GetStringValue(string module, string key, string stringType)
        {
            if (string.IsNullOrEmpty(key))
            {
                return string.Empty;
            }
            Dictionary<string, string> dicStrings = LoadStrings();
            string strValue;
            // A module-specific entry wins over a module-less one. For module Pay and key
            // MsgNoRecord, Pay|MsgNoRecord is tried first, then |MsgNoRecord.
            if (dicStrings.TryGetValue((module ?? string.Empty) + "|" + key, out strValue) || dicStrings.TryGetValue("|" + key, out strValue))
            {
                return strValue;
            }
            // These two string types are compared case-sensitively.
            if (stringType == "ReportHeading" || stringType == "MenuCaption")
            {
                return key;
            }
            // Otherwise a menu name is first replaced by the name kept for its value, then split
            // into words.
            return KeyToWords(m_MenuNames.TryGetValue(key, out strValue) ? strValue : key);
        }

        /// <summary>Each name of LANRERIAMenuMaster with the name the enum declares first for its value.</summary>
        private static Dictionary<string, string> LoadMenuNames()
        {
            Dictionary<int, string> dicFirst = new Dictionary<int, string>();
            Dictionary<string, string> dicNames = new Dictionary<string, string>();
            foreach (FieldInfo field in typeof(LANRERIAMenuMaster).GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                int iValue = (int)field.GetRawConstantValue();
                // The first name GetFields returns for each value is kept, and every name sharing
                // that value maps to it.
                if (!dicFirst.ContainsKey(iValue))
                {
                    dicFirst[iValue] = field.Name;
                }
                dicNames[field.Name] = dicFirst[iValue];
            }
            return dicNames;
        }

        private static string KeyToWords(string key)
        {
            string strKey = key;
            // MsgString is tried before Msg, so the longer prefix is removed whole. A prefix is
            // dropped only when an upper-case letter follows it, so Stream stays as it is.
            foreach (string prefix in new string[] { "MsgString", "Msg", "Str" })
            {
                if (strKey.Length > prefix.Length && strKey.StartsWith(prefix) && char.IsUpper(strKey[prefix.Length]))
                {
                    strKey = strKey.Substring(prefix.Length);
                    break;
                }
            }
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < strKey.Length; i++)
            {
                char ch = strKey[i];
                if (ch == '_')
                {
                    sb.Append(' ');
                    continue;
                }
                // A space goes before an upper-case letter only after a lower-case letter, digit
                // or symbol, so runs of capitals stay together. StrGSTReport gives GSTReport,
                // StrSaveFailed gives Save Failed, and Item2Name gives Item2 Name.
                if (i > 0 && char.IsUpper(ch) && !char.IsUpper(strKey[i - 1]) && strKey[i - 1] != '_' && strKey[i - 1] != ' ')
                {
                    sb.Append(' ');
                }
                sb.Append(ch);
            }
            return sb.ToString();
        }

        private static Dictionary<string, string> LoadStrings()
        {
            // The lock ensures the first load happens only once across threads, but every call
            // still takes the lock.
            lock (m_Lock)
            {
                if (m_Strings != null)
                {
                    return m_Strings;
                }
                Dictionary<string, string> dicStrings = new Dictionary<string, string>();
                string strFile = Path.Combine(GetPath(LANRERIAPath.Config), "LANRERIAStrings.xml");
                try
                {
                    if (File.Exists(strFile))
                    {
                        XmlDocument doc = new XmlDocument();
                        doc.Load(strFile);
                        // Every String element anywhere in the file counts. The Type attribute is
                        // not read, and a later entry with the same Module and Key replaces an
                        // earlier one.
                        foreach (XmlNode node in doc.SelectNodes("//String"))
                        {
                            // A missing Key gives an empty key, which no lookup reaches because
                            // empty keys return early.
                            string strKey = node.Attributes["Key"] != null ? node.Attributes["Key"].Value : string.Empty;
                            string strModule = node.Attributes["Module"] != null ? node.Attributes["Module"].Value : string.Empty;
                            dicStrings[strModule + "|" + strKey] = node.InnerText;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // After a read error the dictionary keeps whatever entries were added before
                    // it, which is none when the file itself fails to load.
                    LANRERIAMessageLogger.LogMessageException("LANRERIAResourceUtility.LoadStrings", ex, true);
                }
                m_Strings = dicStrings;
                return m_Strings;
            }
        }
    }
}
