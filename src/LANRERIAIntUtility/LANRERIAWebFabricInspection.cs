/*
 * Fabric inspection of one lot. It holds the shared header, the godown, party, style, fabric and
 * shade, and the lot number. It records total rolls and quantity and how many were inspected, the
 * required width, GSM and inch values, and a yarn fabric average. Detail holds one entry per
 * inspected roll. Nothing here ties InspectedRoll to the count of Detail entries, or InspectedQty
 * to the rolls' yards; each keeps the value it was given.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebFabricInspection
    {
        [DataMember]
        public List<LANRERIAWebFabricInspectionDetail> Detail = new List<LANRERIAWebFabricInspectionDetail>();
        [DataMember]
        public LANRERIAWebTransactionCommonInfo CommonInfo = new LANRERIAWebTransactionCommonInfo();
        [DataMember]
        public IDName Godown = new IDName();
        [DataMember]
        public IDName Party = new IDName();
        [DataMember]
        public IDName Style = new IDName();
        [DataMember]
        public IDName Fabric = new IDName();
        [DataMember]
        public IDName Shade = new IDName();
        [DataMember]
        public string LotNo = string.Empty;
        [DataMember]
        public int TotalRoll;
        [DataMember]
        public int InspectedRoll;
        [DataMember]
        public double TotalQty;
        [DataMember]
        public double InspectedQty;
        [DataMember]
        public double ReqWidth;
        [DataMember]
        public double ReqGSM;
        [DataMember]
        public double ReqInch;
        [DataMember]
        public double YarnFabAvg;
    }
}
