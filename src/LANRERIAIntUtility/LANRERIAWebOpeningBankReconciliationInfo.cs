/*
 * Opening bank reconciliation header: the shared transaction header, the BankAccount and
 * SubAccount, and the uncleared entries in Detail.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebOpeningBankReconciliationInfo
    {
        [DataMember]
        public LANRERIAWebTransactionCommonInfo CommonInfo = new LANRERIAWebTransactionCommonInfo();
        /// <summary>
        /// Detail starts empty, so a reconciliation without entries holds an empty list on a
        /// constructed instance.
        /// </summary>
        [DataMember]
        public List<LANRERIAWebOpeningBankReconciliationDetail> Detail = new List<LANRERIAWebOpeningBankReconciliationDetail>();
        [DataMember]
        public IDName BankAccount = new IDName();
        [DataMember]
        public IDName SubAccount = new IDName();
    }
}
