/*
 * Carries a proforma invoice as a data contract. It holds the voucher header, brand, for-branch,
 * the two godowns, party and sub-party, currency with its conversion rate, sample settings,
 * advance, billing, extra document data, logistics and the item lines in Detail. This part of the
 * partial class holds fields only.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebProformaInvoiceInfo
    {
        [DataMember]
        public LANRERIAWebTransactionCommonInfo CommonInfo = new LANRERIAWebTransactionCommonInfo();
        [DataMember]
        public IDName Brand = new IDName();
        [DataMember]
        public IDName ForBranch = new IDName();
        /// <summary>
        /// AutoProductionOrderID is a plain string ID rather than an IDName, and it defaults to
        /// empty.
        /// </summary>
        [DataMember]
        public string AutoProductionOrderID = string.Empty;
        [DataMember]
        public IDName Godown = new IDName();
        [DataMember]
        public IDName FromGodown = new IDName();
        [DataMember]
        public IDName Party = new IDName();
        [DataMember]
        public IDName SubParty = new IDName();
        [DataMember]
        public LANRERIAOrderStock OrderStock;
        /// <summary>
        /// DomesticForeign is a bare int rather than an enum, so the type does not restrict its
        /// values.
        /// </summary>
        [DataMember]
        public int DomesticForeign;
        [DataMember]
        public LANRERIAScheduleType ScheduleType;
        [DataMember]
        public double Advance;
        [DataMember]
        public LANRERIAPartyInfo PartyInfo = new LANRERIAPartyInfo();
        [DataMember]
        public IDName Currency = new IDName();
        /// <summary>
        /// ConvRate defaults to 0.0 when the sender does not supply it.
        /// </summary>
        [DataMember]
        public double ConvRate;
        [DataMember]
        public IDName SampleType = new IDName();
        [DataMember]
        public bool SampleBillable;
        [DataMember]
        public string PDCChequeNo = string.Empty;
        [DataMember]
        public LANRERIABillingInfo BillingInfo = new LANRERIABillingInfo();
        [DataMember]
        public LANRERIAWebDocumentExtraInfo DocumentExtraInfo = new LANRERIAWebDocumentExtraInfo();
        [DataMember]
        public LANRERIAWebLogisticInfo LogisticInfo = new LANRERIAWebLogisticInfo();
        [DataMember]
        public List<LANRERIAWebDocItemDetail> Detail = new List<LANRERIAWebDocItemDetail>();
        /// <summary>
        /// ParentDocumentOnUI is a LANRERIAMenuMaster value that starts at the enum's zero value.
        /// </summary>
        [DataMember]
        public LANRERIAMenuMaster ParentDocumentOnUI;
    }
}
