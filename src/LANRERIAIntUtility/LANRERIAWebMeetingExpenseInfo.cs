/*
 * Meeting expense transaction: shared header, Party and SubParty, a Retailer, a farmer count,
 * VillageName, a PartyType, and expense rows in Detail.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebMeetingExpenseInfo
    {
        [DataMember]
        public LANRERIAWebTransactionCommonInfo CommonInfo = new LANRERIAWebTransactionCommonInfo();
        [DataMember]
        public IDName Party = new IDName();
        [DataMember]
        public IDName SubParty = new IDName();
        [DataMember]
        public IDName Retailer = new IDName();
        /// <summary>
        /// NosOfFarmer is an int that starts at 0; nothing here rejects negatives.
        /// </summary>
        [DataMember]
        public int NosOfFarmer;
        [DataMember]
        public string VillageName = string.Empty;
        /// <summary>
        /// PartyType is a LANRERIAWebRetailerCustomerType, zero-valued when unset.
        /// </summary>
        [DataMember]
        public LANRERIAWebRetailerCustomerType PartyType;
        [DataMember]
        public List<LANRERIAWebMeetingExpenseDetail> Detail = new List<LANRERIAWebMeetingExpenseDetail>();
    }
}
