/*
 * Describes a bank guarantee for a party and sub-party: the bank, guarantee number, amount, claim
 * period, validity and claim dates, release terms and margin rate. It also carries transaction
 * common data and FD details.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebBankGuarnteeInfo
    {
        [DataMember]
        public LANRERIAWebTransactionCommonInfo CommonInfo = new LANRERIAWebTransactionCommonInfo();
        [DataMember]
        public IDName Bank = new IDName();
        [DataMember]
        public string GuarnteeNo = string.Empty;
        [DataMember]
        public double Amount;
        [DataMember]
        public int ClaimPeriodMonth;
        [DataMember]
        public string ValidUpto = string.Empty;
        [DataMember]
        public string ClaimUpto = string.Empty;
        [DataMember]
        public string TermOfRelease = string.Empty;
        [DataMember]
        public double RateOfMargin;
        [DataMember]
        public IDName Party = new IDName();
        [DataMember]
        public IDName SubParty = new IDName();
        [DataMember]
        public LANRERIAFDInfo FDInfo = new LANRERIAFDInfo();
        /// <summary>
        /// GuaranteeAgainst has no initializer, so it starts at its enum's zero value until set.
        /// </summary>
        [DataMember]
        public LANRERIABankGuaranteeAgainst GuaranteeAgainst;
    }
}
