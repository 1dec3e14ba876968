using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    // Part of the document/setup classes that hold it (one shape for every holder).
    [DataContract]
    public partial class LANRERIATDSInfo
    {
        [DataMember]
        public string Section = string.Empty;
        [DataMember]
        public IDName TDSLedger = new IDName();
        [DataMember]
        public IDName TDSSubLedger = new IDName();
        [DataMember]
        public double GrossAmount;
        [DataMember]
        public string Advance = string.Empty;
        [DataMember]
        public double TDSNetAmount;
        [DataMember]
        public double NetAmount;
        [DataMember]
        public double TDSRate;
        [DataMember]
        public double TDSAmount;
        [DataMember]
        public double SurchargeRate;
        [DataMember]
        public double SurchargeAmount;
        [DataMember]
        public double EDURate;
        [DataMember]
        public double EDUAmount;
        [DataMember]
        public double CessRate;
        [DataMember]
        public double CessAmount;
        [DataMember]
        public string TotalTDS = string.Empty;
        [DataMember]
        public string WCT = string.Empty;
        [DataMember]
        public string CurrencyFluctuation = string.Empty;
        [DataMember]
        public double CashDiscount;
        [DataMember]
        public string ESI = string.Empty;
        [DataMember]
        public string PF = string.Empty;
    }
}
