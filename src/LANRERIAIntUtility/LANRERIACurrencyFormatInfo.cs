using System;
using System.Globalization;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// How amounts of a currency are written: the number format (symbol, decimals, grouping), the
    /// name of its hundredth part and the word mapping used for amounts in words.
    /// </summary>
    public class LANRERIACurrencyFormatInfo
    {
        public LANRERIACurrencyWordMapping CurrencyWordFormat;
        public string HundredSymbol = string.Empty;
        public NumberFormatInfo CurrencyFormatInfo = new NumberFormatInfo();
    }
}
