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
        public string CurrencyWordFormat = string.Empty;
        [DataMember]
        public string HunderedName = string.Empty;
        [DataMember]
        public string DecimalPoint = string.Empty;
        [DataMember]
        public string DecimalSymbol = string.Empty;
        [DataMember]
        public string CurrencySymbol = string.Empty;
        [DataMember]
        public string DigitGroupingSymbol = string.Empty;
        [DataMember]
        public string DigitGrouping = string.Empty;
        [DataMember]
        public LANRERIAWebMasterCommonInfo CommonInfo = new LANRERIAWebMasterCommonInfo();
    }
}
