/*
 * Records customer feedback at the point of sale as a data contract. It holds the common header,
 * the party with its retailer-or-customer type, sub-party and retailer, the contact's name, phone,
 * email and designation, and a Detail list of feedback rows.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebPOSCustomerFeedbackInfo
    {
        [DataMember]
        public LANRERIAWebTransactionCommonInfo CommonInfo = new LANRERIAWebTransactionCommonInfo();
        [DataMember]
        public IDName Party = new IDName();
        [DataMember]
        public LANRERIAWebRetailerCustomerType PartyType;
        [DataMember]
        public IDName SubParty = new IDName();
        [DataMember]
        public IDName Retailer = new IDName();
        [DataMember]
        public string ContactPerson = string.Empty;
        [DataMember]
        public string PhoneNo = string.Empty;
        [DataMember]
        public string Email = string.Empty;
        [DataMember]
        public string Designation = string.Empty;
        [DataMember]
        public List<LANRERIAWebPOSCustomerFeedbackDetail> Detail = new List<LANRERIAWebPOSCustomerFeedbackDetail>();
    }
}
