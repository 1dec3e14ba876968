/*
 * Extra values a document carries besides its main fields, serialized as one record: the Ag number
 * and date pairs, transport mode, vehicle type and destination, gate entry, posting option, rate
 * list, discount category, quantity totals, Press and an expiry date.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    // Part of the document/setup classes that hold it (one shape for every holder).
    [DataContract]
    public partial class LANRERIADocumentExtraInfo
    {
        [DataMember]
        public string AgDocNo = string.Empty;
        /// <summary>
        /// Dates such as AgDocDate are plain strings; nothing here parses or checks them.
        /// </summary>
        [DataMember]
        public string AgDocDate = string.Empty;
        [DataMember]
        public string AgGENo = string.Empty;
        [DataMember]
        public string AgGEDate = string.Empty;
        [DataMember]
        public string AgGE = string.Empty;
        [DataMember]
        public string AgAlertNo = string.Empty;
        [DataMember]
        public string AgAlertDate = string.Empty;
        [DataMember]
        public string AgAlert = string.Empty;
        [DataMember]
        public string PostingOption = string.Empty;
        [DataMember]
        public ZennorexTransportationMode KanTransportationMode;
        [DataMember]
        public ZennorexVehicleType KanVehicleType;
        [DataMember]
        public string KanDestination = string.Empty;
        [DataMember]
        public string DocumentGateEntry = string.Empty;
        [DataMember]
        public string RateList = string.Empty;
        /// <summary>
        /// DiscountCategory and Press start as new IDName objects when built with new, so they are
        /// not null then.
        /// </summary>
        [DataMember]
        public IDName DiscountCategory = new IDName();
        /// <summary>
        /// The four totals are stored values; nothing in this class computes them.
        /// </summary>
        [DataMember]
        public double TotalDocQty;
        [DataMember]
        public double TotalStkQty;
        [DataMember]
        public double TotalPackQty;
        [DataMember]
        public double TotalGPackQty;
        [DataMember]
        public IDName Press = new IDName();
        [DataMember]
        public string AutoExpiryDate = string.Empty;
    }
}
