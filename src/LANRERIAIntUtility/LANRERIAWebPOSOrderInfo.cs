/*
 * Carries a point-of-sale order as a data contract. It holds the common header and counter,
 * currency with its conversion rate, party and sub-party, brand, billing and logistics, and the
 * item lines and tender rows with an advance amount. OrderType reuses the LANRERIAOrderStock enum
 * that LANRERIAWebOrderInfo holds as OrderStock. The order also names a from warehouse, a reserve
 * warehouse and the branch it is for.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebPOSOrderInfo
    {
        [DataMember]
        public List<LANRERIAWebDocItemDetail> Detail = new List<LANRERIAWebDocItemDetail>();
        [DataMember]
        public LANRERIAWebTransactionCommonInfo CommonInfo = new LANRERIAWebTransactionCommonInfo();
        [DataMember]
        public IDName Counter = new IDName();
        [DataMember]
        public double ConvRate;
        [DataMember]
        public IDName Currency = new IDName();
        [DataMember]
        public IDName Party = new IDName();
        [DataMember]
        public IDName SubParty = new IDName();
        [DataMember]
        public IDName Brand = new IDName();
        [DataMember]
        public LANRERIABillingInfo BillingInfo = new LANRERIABillingInfo();
        [DataMember]
        public LANRERIAOrderStock OrderType;
        [DataMember]
        public IDName FromWarehouse = new IDName();
        [DataMember]
        public IDName ReserveWarehouse = new IDName();
        [DataMember]
        public IDName ForBranch = new IDName();
        [DataMember]
        public List<LANRERIAWebTenderDetail> TenderDetail = new List<LANRERIAWebTenderDetail>();
        [DataMember]
        public double AdvanceAmount;
        [DataMember]
        public LANRERIAWebLogisticInfo LogisticInfo = new LANRERIAWebLogisticInfo();
    }
}
