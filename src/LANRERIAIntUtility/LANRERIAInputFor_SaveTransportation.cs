/*
 * Carries the transport details of one document for a transportation save. These are the
 * transporter, charge type, vehicle, destination, box or packet count and amount. It also holds
 * the document's VID, VType, date, combined voucher number, party, sub-party, branch and division,
 * plus a stock-update flag.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIAInputFor_SaveTransportation
    {
        [DataMember]
        public string TransporterID = string.Empty;

        /// <summary>
        /// Typed as LANRERIATransportationCharges here, whereas the document header input keeps the
        /// same-named field as an int.
        /// </summary>
        [DataMember]
        public LANRERIATransportationCharges TransportationChargesType;

        /// <summary>
        /// IsStockUpdate defaults to false when not set or not sent.
        /// </summary>
        [DataMember]
        public bool IsStockUpdate;

        [DataMember]
        public LANRERIAMenuMaster VType;

        [DataMember]
        public string VID = string.Empty;

        [DataMember]
        public double NoOfBoxes_Packets;

        [DataMember]
        public string BranchID = string.Empty;

        [DataMember]
        public string Destination = string.Empty;

        [DataMember]
        public string PartyID = string.Empty;

        [DataMember]
        public string SubPartyID = string.Empty;

        [DataMember]
        public string VDate = string.Empty;

        [DataMember]
        public double TransportationAmount;

        [DataMember]
        public string CombineVoucherNumber = string.Empty;

        [DataMember]
        public string Vehicle = string.Empty;

        [DataMember]
        public string DivisionID = string.Empty;
    }
}
