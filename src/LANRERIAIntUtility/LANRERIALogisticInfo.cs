using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    // Part of the document/setup classes that hold it (one shape for every holder).
    [DataContract]
    public partial class LANRERIALogisticInfo
    {
        [DataMember]
        public string TransporterRecpNo = string.Empty;
        [DataMember]
        public string TransporterRecpDate = string.Empty;
        [DataMember]
        public string Transporter = string.Empty;
        [DataMember]
        public string Destination = string.Empty;
        [DataMember]
        public string Vehicle = string.Empty;
        [DataMember]
        public string DocumentThrough = string.Empty;
        [DataMember]
        public string BillOfEntryNo = string.Empty;
        [DataMember]
        public string BillOfEntryDate = string.Empty;
        [DataMember]
        public string EWayBillDate = string.Empty;
        [DataMember]
        public string EWayValidUpto = string.Empty;
        [DataMember]
        public int Distance;
        [DataMember]
        public string TransportationChargesType = string.Empty;
        [DataMember]
        public double TransportationAmount;
        [DataMember]
        public string NoOfBoxes_Packets = string.Empty;
        [DataMember]
        public string PortOfDischarge = string.Empty;
        [DataMember]
        public string PortOfLoading = string.Empty;
        [DataMember]
        public string TotalNetWeight = string.Empty;
        [DataMember]
        public double BillOfEntryValue;
        [DataMember]
        public string TelrerexVehicleEntry = string.Empty;
        [DataMember]
        public string VehicleCategory = string.Empty;
        [DataMember]
        public string DeliveryPriority = string.Empty;
        [DataMember]
        public string ExportLicense = string.Empty;
        [DataMember]
        public string TimeOfInvoice = string.Empty;
        [DataMember]
        public string TimeOfRemoval = string.Empty;
        [DataMember]
        public string OriginCountry = string.Empty;
        [DataMember]
        public string DestinationCountry = string.Empty;
        [DataMember]
        public string ClearingForwardingAgent = string.Empty;
        [DataMember]
        public string ShippingAgent = string.Empty;
        [DataMember]
        public string TotalCBM = string.Empty;
        [DataMember]
        public string VolumeWeight = string.Empty;
        [DataMember]
        public double TotalGrossWt;
        [DataMember]
        public string Marka = string.Empty;
        [DataMember]
        public string INCOTerms = string.Empty;
        [DataMember]
        public string INCOPlace = string.Empty;
        [DataMember]
        public string DutyDrawBack = string.Empty;
        [DataMember]
        public double FocusLicenseValue;
        [DataMember]
        public string DispatchMode = string.Empty;
    }
}
