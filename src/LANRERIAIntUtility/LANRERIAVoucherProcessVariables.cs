using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    // Part of the document/setup classes that hold it (one shape for every holder).
    [DataContract]
    public partial class LANRERIAVoucherProcessVariables
    {
        [DataMember]
        public string AuthorizationApplicable = string.Empty;
        [DataMember]
        public string FinancialExcludeStatus = string.Empty;
        [DataMember]
        public string StockExcludeStatus = string.Empty;
        [DataMember]
        public double ConsolConvRate;
        [DataMember]
        public LANRERIADebitCreditMode VoucherDebitCredit;
        [DataMember]
        public bool IGSTCase;
        [DataMember]
        public bool IsStockUpdate;
        [DataMember]
        public double CreditLimitExceedPercentage;
    }
}
