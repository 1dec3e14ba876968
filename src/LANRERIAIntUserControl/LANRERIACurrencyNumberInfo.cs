using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using LANRERIAIntUtility;

namespace LANRERIAIntUserControl
{
    /// <summary>
    /// How amounts are written: the base currency and, per currency, its number format (decimals and symbol),
    /// built from the currency rows (ID, and where present DecimalPlaces and Symbol).
    /// </summary>
    public class LANRERIACurrencyNumberInfo
    {
        public Guid BaseCurrencyISID = Guid.Empty;

        public Dictionary<Guid, NumberFormatInfo> CurrencyFormatsDefinition = new Dictionary<Guid, NumberFormatInfo>();

        public static LANRERIACurrencyNumberInfo GetCurrencyNumberInfo(Guid baseCurrencyID, DataSet currencyData, DataSet unitData)
        {
            LANRERIACurrencyNumberInfo info = new LANRERIACurrencyNumberInfo();
            info.BaseCurrencyISID = baseCurrencyID;
            if (LANRERIAValidateData.IsNotValidDataSet(currencyData) || !currencyData.Tables[0].Columns.Contains("ID"))
            {
                return info;
            }
            DataTable table = currencyData.Tables[0];
            foreach (DataRow row in table.Rows)
            {
                NumberFormatInfo format = (NumberFormatInfo)CultureInfo.InvariantCulture.NumberFormat.Clone();
                if (table.Columns.Contains("DecimalPlaces"))
                {
                    format.CurrencyDecimalDigits = Math.Max(0, Math.Min(99, LANRERIAConvert.ToInt32(row["DecimalPlaces"])));
                    format.NumberDecimalDigits = format.CurrencyDecimalDigits;
                }
                if (table.Columns.Contains("Symbol"))
                {
                    format.CurrencySymbol = LANRERIAConvert.ToString(row["Symbol"]);
                }
                info.CurrencyFormatsDefinition[LANRERIAConvert.ToGuid(row["ID"])] = format;
            }
            return info;
        }
    }

    /// <summary>Settings every request shares, set once the first company's setup is read.</summary>
    public static class LANRERIAUserControlDefaultConstants
    {
        public static LANRERIACurrencyNumberInfo CurrencyNumberInfo = new LANRERIACurrencyNumberInfo();
    }
}
