/*
 * Records a change to a credit limit, with its limits, day counts, date range, brand and remark.
 * It also lets the receiver restore empty defaults after deserialization.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIAWebBPCreditLimitAlterInfo
    {
        [DataMember]
        public string ID = string.Empty;

        [DataMember]
        public double CreditLimit;

        [DataMember]
        public double MaxLimit;

        [DataMember]
        public int CreditDays;

        [DataMember]
        public int GraceDays;

        [DataMember]
        public string DateFrom = string.Empty;

        [DataMember]
        public string DateTo = string.Empty;

        [DataMember]
        public IDName Brand = new IDName();

        [DataMember]
        public string Remark = string.Empty;

        /// <summary>
        /// Replaces each null reference field with an empty string or a new IDName. The data
        /// contract serializer skips field initializers and leaves absent members null, so call
        /// this before reading the strings or Brand; the numeric fields cannot be null and need no
        /// default.
        /// </summary>
        public void SetDefaultValuesAndCleanData()
        {
            ID = ID ?? string.Empty;
            DateFrom = DateFrom ?? string.Empty;
            DateTo = DateTo ?? string.Empty;
            Brand = Brand ?? new IDName();
            Remark = Remark ?? string.Empty;
        }
    }
}
