/*
 * A transporter bill as a data contract: the shared transaction header, billing, GST type and TDS
 * parts, the transporter, the posting GL and SL, and a list of LANRERIAWebTransporterBillDetail
 * lines. Every reference member starts as an empty instance. DataContractSerializer does not run
 * field initializers when it builds a [DataContract] object, so a member missing from a
 * deserialized payload can still be null.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebTransporterBillInfo
    {
        [DataMember]
        public LANRERIAWebTransactionCommonInfo CommonInfo = new LANRERIAWebTransactionCommonInfo();
        [DataMember]
        public LANRERIABillingInfo BillingInfo = new LANRERIABillingInfo();
        [DataMember]
        public PurchaseGSTType GSTType;
        [DataMember]
        public LANRERIAWebTDSInfo TDSInfo = new LANRERIAWebTDSInfo();
        [DataMember]
        public List<LANRERIAWebTransporterBillDetail> Detail = new List<LANRERIAWebTransporterBillDetail>();
        [DataMember]
        public IDName Transporter = new IDName();
        [DataMember]
        public IDName PostingGL = new IDName();
        [DataMember]
        public IDName PostingSL = new IDName();
    }
}
