/*
 * Data contract for the header data tied to a voucher through VoucherID. It holds document UDFs,
 * party info, a classification, and two nested contracts: LogisticDetail for transport and customs
 * fields and BillingDetail for percentage values. Every reference member is created up front, so a
 * new header has no null sections. LogisticDetail repeats many members of LANRERIAWebLogisticInfo
 * but is an unrelated type, so values have to be copied member by member between them.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIAWebLinkageHeader
    {
        /// <summary>
        /// String key of the voucher this header belongs to; it starts empty, so an unset header
        /// carries no link.
        /// </summary>
        [DataMember]
        public string VoucherID = string.Empty;

        [DataMember]
        public LANRERIAWebDocumentUDF DocumentUDF = new LANRERIAWebDocumentUDF();

        [DataMember]
        public LogisticDetail LogisticInfo = new LogisticDetail();

        [DataMember]
        public LANRERIAWebPartyDocInfo PartyInfo = new LANRERIAWebPartyDocInfo();

        [DataMember]
        public BillingDetail BillingInfo = new BillingDetail();

        [DataMember]
        public IDName Classification = new IDName();
    
        /// <summary>
        /// Has no E-Way bill, INCO terms, net weight or country members, unlike
        /// LANRERIAWebLogisticInfo, so those values are lost when data is copied into this type.
        /// </summary>
        [DataContract]
        public class LogisticDetail
        {
            [DataMember]
            public string BillOfEntryNo = string.Empty;

            /// <summary>
            /// Dates and times in this class are strings, so no format is checked on assignment or
            /// deserialization.
            /// </summary>
            [DataMember]
            public string BillOfEntryDate = string.Empty;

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
            public IDName TelrerexVehicleEntry = new IDName();

            [DataMember]
            public IDName VehicleCategory = new IDName();

            [DataMember]
            public IDName DeliveryPriority = new IDName();

            [DataMember]
            public IDName ExportLicense = new IDName();

            [DataMember]
            public string Vehicle = string.Empty;

            [DataMember]
            public string DocumentThrough = string.Empty;

            [DataMember]
            public string Destination = string.Empty;

            /// <summary>
            /// Enum member; when unset it holds the enum's zero value.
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

            [DataMember]
            public double TotalGrossWt;

            [DataMember]
            public double FocusLicenseValue;

            [DataMember]
            public string DispatchMode = string.Empty;

            [DataMember]
            public string PortOfDischarge = string.Empty;
        }
    
        /// <summary>
        /// Every member is a double that starts at 0, so an unset percentage cannot be told apart
        /// from an explicit zero.
        /// </summary>
        [DataContract]
        public class BillingDetail
        {
            [DataMember]
            public double TaxRate;

            /// <summary>
            /// Misc1Percent to Misc10Percent are ten fixed fields rather than an array; each
            /// serializes under its own member name.
            /// </summary>
            [DataMember]
            public double Misc1Percent;

            [DataMember]
            public double Misc2Percent;

            [DataMember]
            public double Misc3Percent;

            [DataMember]
            public double Misc4Percent;

            [DataMember]
            public double Misc5Percent;

            [DataMember]
            public double Misc6Percent;

            [DataMember]
            public double Misc7Percent;

            [DataMember]
            public double Misc8Percent;

            [DataMember]
            public double Misc9Percent;

            [DataMember]
            public double Misc10Percent;

            [DataMember]
            public double Discount1Percent;

            [DataMember]
            public double Discount2Percent;

            [DataMember]
            public double PromDiscount1Percent;

            [DataMember]
            public double CardDiscountPercentage;

            [DataMember]
            public double TCSPercentage;

            [DataMember]
            public double ClaimedPercentage;

            [DataMember]
            public double AdvancePercentage;

            /// <summary>
            /// Retention1Per, Retention2Per and RetentionOtherPer end in Per instead of Percent.
            /// Field names are the default serialized names, so renaming any of them changes the
            /// wire format.
            /// </summary>
            [DataMember]
            public double Retention1Per;

            [DataMember]
            public double Retention2Per;

            [DataMember]
            public double RetentionOtherPer;

            [DataMember]
            public double CessValue;
        }
    }
}
