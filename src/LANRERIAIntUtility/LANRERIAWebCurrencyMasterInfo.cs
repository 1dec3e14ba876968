/*
 * Describes how a currency is shown: its ISID, currency, decimal and digit-grouping symbols,
 * DecimalPoint, the digit grouping style, the word format and HunderedName, and whether the symbol
 * shows in every currency. The shared master header sits in CommonInfo, and DecimalPoint is an int
 * that starts at 0.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebCurrencyMasterInfo
    {
        [DataMember]
        public string ISID = string.Empty;
        [DataMember]
        public bool ShowSymbolInAllCurrency;
        [DataMember]
        public LANRERIACurrencyWordMapping CurrencyWordFormat;
        [DataMember]
        public string HunderedName = string.Empty;
        [DataMember]
        public int DecimalPoint;
        [DataMember]
        public string DecimalSymbol = string.Empty;
        [DataMember]
        public string CurrencySymbol = string.Empty;
        [DataMember]
        public string DigitGroupingSymbol = string.Empty;
        [DataMember]
        public LANRERIACurrencyStyle DigitGrouping;
        [DataMember]
        public LANRERIAWebMasterCommonInfo CommonInfo = new LANRERIAWebMasterCommonInfo();
    }
}
