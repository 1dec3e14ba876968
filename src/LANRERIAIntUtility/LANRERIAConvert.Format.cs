using System;

namespace LANRERIAIntUtility
{
    public static partial class LANRERIAConvert
    {
        /// <summary>
        /// True when a party entry goes to its own side: a creditor (liability nature) credited, or a debtor
        /// (asset nature) debited. The nature is read by its name (Liabilities, SystemCreditors ... / Assets,
        /// SystemDebtors ...).
        /// </summary>
        public static bool CreditorCreditedDebtorsDebited(LANRERIADebitCreditMode mode, object ledgerGroupNature)
        {
            string strNature = ToString(ledgerGroupNature).ToLowerInvariant();
            bool bCreditor = strNature.Contains("liabilit") || strNature.Contains("creditor");
            bool bDebtor = strNature.Contains("asset") || strNature.Contains("debtor");
            return (bCreditor && mode == LANRERIADebitCreditMode.Credit) || (bDebtor && mode == LANRERIADebitCreditMode.Debit);
        }

        /// <summary>
        /// The .NET date pattern of a date-format setting and separator, read by their names: the day, month and
        /// year order (DDMMYYYY, MMDDYYYY, YYYYMMDD; "Sql" is day first as the database reads it) and the separator
        /// (Slash "/", Dash or Hyphen "-", Dot "."). E.g. (DDMMYYYY, Dash) gives "dd-MM-yyyy".
        /// </summary>
        public static string GetDateMaskFormat(object dateFormat, object separator)
        {
            string strSeparatorName = ToString(separator).ToLowerInvariant();
            string strSeparator = strSeparatorName.Contains("dash") || strSeparatorName.Contains("hyphen") || strSeparatorName.Contains("minus") ? "-"
                : strSeparatorName.Contains("dot") || strSeparatorName.Contains("period") ? "." : "/";
            string strFormat = ToString(dateFormat).ToUpperInvariant();
            if (strFormat.StartsWith("MM"))
            {
                return "MM" + strSeparator + "dd" + strSeparator + "yyyy";
            }
            if (strFormat.StartsWith("YYYY"))
            {
                return "yyyy" + strSeparator + "MM" + strSeparator + "dd";
            }
            return "dd" + strSeparator + "MM" + strSeparator + "yyyy";
        }

        /// <summary>The .NET time pattern of a time-format setting: 12-hour settings give "hh:mm tt", others "HH:mm".</summary>
        public static string GetTimeMaskFormat(object timeFormat)
        {
            string strFormat = ToString(timeFormat).ToLowerInvariant();
            return strFormat.Contains("12") || strFormat.Contains("ampm") || strFormat.Contains("am") ? "hh:mm tt" : "HH:mm";
        }

        /// <summary>GST returns give dates as the tax portal reads them (dd/MM/yyyy), whatever the company's setting.</summary>
        public static bool IsDateMaskFormatInDDMMYYYY(object menu)
        {
            string strMenu = ToString(menu).ToUpperInvariant();
            return strMenu.Contains("GSTR") || strMenu.Contains("GST_") || strMenu.Contains("EWAYBILL") || strMenu.Contains("EINVOICE");
        }
    }
}
