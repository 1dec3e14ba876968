using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebFixDepositEncashInfo
    {
        [DataMember]
        public LANRERIAWebTransactionCommonInfo CommonInfo = new LANRERIAWebTransactionCommonInfo();
        [DataMember]
        public IDName BankGL = new IDName();
        [DataMember]
        public IDName FDGL = new IDName();
        [DataMember]
        public string FDSL = string.Empty;
        [DataMember]
        public string BankSL = string.Empty;
        [DataMember]
        public string TDSGL = string.Empty;
        [DataMember]
        public string TDSSL = string.Empty;
        [DataMember]
        public string InterestGL = string.Empty;
        [DataMember]
        public string InterestSL = string.Empty;
        [DataMember]
        public double MaturityAmount;
        [DataMember]
        public double TDSAmount;
        [DataMember]
        public double FDAmount;
        [DataMember]
        public double InterestAmount;
    }
}
