/*
 * Serialized switches and rates for one voucher's processing, mixing bool and LANRERIAYesNo
 * switches.
 */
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
        /// <summary>
        /// The plain bools start false, the LANRERIAYesNo fields start at that enum's zero value,
        /// and the two doubles start at 0 until they are set.
        /// </summary>
        [DataMember]
        public bool AuthorizationApplicable;
        [DataMember]
        public LANRERIAYesNo FinancialExcludeStatus;
        [DataMember]
        public LANRERIAYesNo StockExcludeStatus;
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
