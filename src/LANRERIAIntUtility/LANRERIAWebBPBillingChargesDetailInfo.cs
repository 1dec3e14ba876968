/*
 * Carries one party's line in a billing charges setup: the party and sub-party, two rates, and one
 * value for each charge, all serialized as data members. The charge names match those that
 * LANRERIAWebBillingCharges reads and writes through LANRERIAMiscCharges.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebBPBillingChargesDetailInfo
    {
        /// <summary>
        /// Party starts as an empty IDName only when the object is built with new. The data
        /// contract serializer does not run field initializers, so a deserialized copy holds null
        /// here if the member was absent.
        /// </summary>
        [DataMember]
        public IDName Party = new IDName();
        [DataMember]
        public string PartyCode = string.Empty;
        [DataMember]
        public IDName SubParty = new IDName();
        [DataMember]
        public double MiscRate;
        [DataMember]
        public double MarginalRate;
        [DataMember]
        public double Misc1;
        [DataMember]
        public double Misc2;
        [DataMember]
        public double Misc3;
        [DataMember]
        public double Misc4;
        [DataMember]
        public double Misc5;
        [DataMember]
        public double Misc6;
        [DataMember]
        public double Misc7;
        [DataMember]
        public double Misc8;
        [DataMember]
        public double Misc9;
        [DataMember]
        public double Misc10;
        [DataMember]
        public double Discount1;
        [DataMember]
        public double Discount2;
        [DataMember]
        public double PromotionDiscount1;
        [DataMember]
        public double CardDiscount;
        [DataMember]
        public double TCS;
    }
}
