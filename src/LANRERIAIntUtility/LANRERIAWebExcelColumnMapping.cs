using System;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// One column of an Excel import format: the field it feeds (Description), the sheet column it
    /// is read from (ExcelColumnNo, a column letter such as "A" or "AB") and a remark.
    /// </summary>
    [DataContract]
    public class LANRERIAWebExcelColumnMapping
    {
        [DataMember]
        public string Description = string.Empty;
        [DataMember]
        public string ExcelColumnNo = string.Empty;
        [DataMember]
        public string Remark = string.Empty;

        public LANRERIAWebExcelColumnMapping()
        {
        }

        public LANRERIAWebExcelColumnMapping(string description, string excelColumnNo, string remark)
        {
            Description = description;
            ExcelColumnNo = excelColumnNo;
            Remark = remark;
        }

        /// <summary>
        /// A default-format column numbered from 1: 1 is column "A", 26 is "Z", 27 is "AA".
        /// </summary>
        public LANRERIAWebExcelColumnMapping(string description, int colNo)
        {
            Description = description;
            ExcelColumnNo = ToColumnName(colNo);
        }

        public static string ToColumnName(int colNo)
        {
            string name = string.Empty;
            while (colNo > 0)
            {
                int rem = (colNo - 1) % 26;
                name = (char)('A' + rem) + name;
                colNo = (colNo - 1) / 26;
            }
            return name;
        }
    }
}
