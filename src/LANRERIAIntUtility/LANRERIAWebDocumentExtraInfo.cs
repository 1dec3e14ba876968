/*
 * Holds a document's supplementary references as a data contract: the AgDocNo/AgDocDate,
 * AgGENo/AgGEDate and AgAlertNo/AgAlertDate string pairs, the AgAlert, AgGE and AgBill references,
 * gate entry, rate list, discount category, posting option, auto-expiry date, and the Kan
 * transport mode, vehicle type and destination. All dates are plain strings. The three enum
 * members default to their zero value when left unset.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebDocumentExtraInfo
    {
        [DataMember]
        public string AgDocNo = string.Empty;

        [DataMember]
        public string AgDocDate = string.Empty;

        [DataMember]
        public string AgGENo = string.Empty;

        [DataMember]
        public string AgGEDate = string.Empty;

        [DataMember]
        public string AgAlertNo = string.Empty;

        [DataMember]
        public string AgAlertDate = string.Empty;

        [DataMember]
        public LANRERIAPostingOption PostingOption;

        [DataMember]
        public string AutoExpiryDate = string.Empty;

        [DataMember]
        public IDName AgAlert = new IDName();

        [DataMember]
        public IDName AgGE = new IDName();

        [DataMember]
        public IDName AgBill = new IDName();

        [DataMember]
        public IDName DocumentGateEntry = new IDName();

        [DataMember]
        public IDName RateList = new IDName();

        [DataMember]
        public IDName DiscountCategory = new IDName();

        [DataMember]
        public ZennorexTransportationMode KanTransportationMode;

        [DataMember]
        public ZennorexVehicleType KanVehicleType;

        [DataMember]
        public IDName KanDestination = new IDName();
    }
}
