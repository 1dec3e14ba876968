/*
 * Header of a marketplace payment: shared transaction fields, BankGL and BankSL, Party and
 * SubParty, the settlement rows in Detail, and provisional expenses. TotalBillAmount is its own
 * field, and nothing here derives it from the rows' BillAmount values.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebMarketPlacePaymentInfo
    {
        [DataMember]
        public LANRERIAWebTransactionCommonInfo CommonInfo = new LANRERIAWebTransactionCommonInfo();
        [DataMember]
        public IDName BankGL = new IDName();
        [DataMember]
        public IDName BankSL = new IDName();
        [DataMember]
        public IDName Party = new IDName();
        [DataMember]
        public IDName SubParty = new IDName();
        [DataMember]
        public List<LANRERIAWebMarketPlacePaymentDetailInfo> Detail = new List<LANRERIAWebMarketPlacePaymentDetailInfo>();
        [DataMember]
        public double TotalBillAmount;
        /// <summary>
        /// Both lists start empty on a constructed instance, though a serializer that skips
        /// constructors can leave a list absent from the payload null.
        /// </summary>
        [DataMember]
        public List<LANRERIAWebProvisionalExpenseInfo> ProvisionalExpenseList = new List<LANRERIAWebProvisionalExpenseInfo>();
    }
}
