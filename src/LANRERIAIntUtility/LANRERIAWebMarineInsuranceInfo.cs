/*
 * Serializable marine insurance policy of a transaction: shared transaction fields in CommonInfo,
 * the insuring Company, an InsuranceType, PolicyNo, a validity period, money amounts and free-text
 * Conditions.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebMarineInsuranceInfo
    {
        [DataMember]
        public LANRERIAWebTransactionCommonInfo CommonInfo = new LANRERIAWebTransactionCommonInfo();
        [DataMember]
        public IDName Company = new IDName();
        [DataMember]
        public LANRERIAMarineInsuranceType InsuranceType;
        [DataMember]
        public string PolicyNo = string.Empty;
        /// <summary>
        /// FromDate and ExpiryDate are plain strings, so this class enforces no date format or
        /// order.
        /// </summary>
        [DataMember]
        public string FromDate = string.Empty;
        [DataMember]
        public string ExpiryDate = string.Empty;
        /// <summary>
        /// Amount and PremiumPaid are doubles that start at 0.
        /// </summary>
        [DataMember]
        public double Amount;
        [DataMember]
        public double PremiumPaid;
        [DataMember]
        public string Conditions = string.Empty;
    }
}
