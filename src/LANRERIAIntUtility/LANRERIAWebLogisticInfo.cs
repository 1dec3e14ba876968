/*
 * Data contract for the logistics section of a document. It holds E-Way bill number, date and
 * validity, transporter and vehicle details, bill-of-entry, customs and port fields, origin and
 * destination countries, agents, weights, volume and INCO terms. Reference members start as fresh
 * instances and strings start empty, so a new object serializes without nulls. Dates and times are
 * kept as strings, and nothing here converts or checks them.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebLogisticInfo
    {
        [DataMember]
        public string EWayValidUpto = string.Empty;
        /// <summary>
        /// Distance is an int, so it cannot hold a fractional value.
        /// </summary>
        [DataMember]
        public int Distance;
        [DataMember]
        public string DutyDrawBack = string.Empty;
        [DataMember]
        public IDName MarineInsurance = new IDName();
        [DataMember]
        public string CustomSealNo = string.Empty;
        [DataMember]
        public IDName OriginCountry = new IDName();
        [DataMember]
        public IDName DestinationCountry = new IDName();
        [DataMember]
        public IDName ClearingForwardingAgent = new IDName();
        [DataMember]
        public IDName ShippingAgent = new IDName();
        /// <summary>
        /// EWayBillNo, EWayBillDate and EWayValidUpto are separate strings; nothing ties the
        /// validity date to the bill date.
        /// </summary>
        [DataMember]
        public string EWayBillNo = string.Empty;
        [DataMember]
        public string EWayBillDate = string.Empty;
        [DataMember]
        public string BillOfEntryNo = string.Empty;
        [DataMember]
        public string BillOfEntryDate = string.Empty;
        /// <summary>
        /// BillOfEntryValue is a double, like the weights and volumes below, so it carries
        /// floating-point rounding.
        /// </summary>
        [DataMember]
        public double BillOfEntryValue;
        [DataMember]
        public string TimeOfInvoice = string.Empty;
        [DataMember]
        public string TimeOfRemoval = string.Empty;
        [DataMember]
        public string TransporterRecpNo = string.Empty;
        [DataMember]
        public string TransporterRecpDate = string.Empty;
        [DataMember]
        public IDName Transporter = new IDName();
        [DataMember]
        public IDName VehicleCategory = new IDName();
        [DataMember]
        public IDName DeliveryPriority = new IDName();
        [DataMember]
        public IDName TelrerexVehicleEntry = new IDName();
        [DataMember]
        public IDName ExportLicense = new IDName();
        [DataMember]
        public string Vehicle = string.Empty;
        [DataMember]
        public string DocumentThrough = string.Empty;
        [DataMember]
        public string Destination = string.Empty;
        /// <summary>
        /// Enum member; when unset or missing from the payload it holds the enum's zero value.
        /// </summary>
        [DataMember]
        public LANRERIATransportationCharges TransportationChargesType;
        [DataMember]
        public double TransportationAmount;
        /// <summary>
        /// NoOfBoxes_Packets is a double, so fractional counts are accepted.
        /// </summary>
        [DataMember]
        public double NoOfBoxes_Packets;
        /// <summary>
        /// TotalGrossWt and TotalNetWeight are stored separately; net is not derived from gross or
        /// checked against it.
        /// </summary>
        [DataMember]
        public double TotalGrossWt;
        [DataMember]
        public double TotalNetWeight;
        [DataMember]
        public double FocusLicenseValue;
        [DataMember]
        public string DispatchMode = string.Empty;
        [DataMember]
        public string PortOfDischarge = string.Empty;
        [DataMember]
        public string Marka = string.Empty;
        /// <summary>
        /// TotalCBM and VolumeWeight are independent values; no conversion between them happens
        /// here.
        /// </summary>
        [DataMember]
        public double TotalCBM;
        [DataMember]
        public double VolumeWeight;
        [DataMember]
        public FCAINCOTerms INCOTerms;
        /// <summary>
        /// INCOPlace is free text kept alongside the INCOTerms enum, and nothing checks that the
        /// two fit together.
        /// </summary>
        [DataMember]
        public string INCOPlace = string.Empty;
        [DataMember]
        public string PortOfLoading = string.Empty;
    }
}
