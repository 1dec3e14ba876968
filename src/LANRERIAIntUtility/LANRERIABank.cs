/*
 * Holds one bank account's details as a data contract: name, account number, IFSC code, address
 * lines, account type, online payment option, limit, ROI, a loan flag and a cheque format
 * reference.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    // Part of the document/setup classes that hold it (one shape for every holder).
    [DataContract]
    public partial class LANRERIABank
    {
        [DataMember]
        public string Name = string.Empty;
        [DataMember]
        public string AccountNumber = string.Empty;
        [DataMember]
        public string IFSCCode = string.Empty;
        [DataMember]
        public string Address1 = string.Empty;
        [DataMember]
        public string Address2 = string.Empty;
        [DataMember]
        public string Address3 = string.Empty;
        [DataMember]
        public LedgerBankAccountType AccountType;
        [DataMember]
        public LANRERIABankOnlinePayment BankOnlinePayment;
        [DataMember]
        public double Limit;
        [DataMember]
        public double ROI;
        /// <summary>
        /// IsLoan defaults to false, and Limit and ROI default to 0. ChequeFormat starts as an
        /// empty IDName, not null.
        /// </summary>
        [DataMember]
        public bool IsLoan;
        [DataMember]
        public IDName ChequeFormat = new IDName();
    }
}
