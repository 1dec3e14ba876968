/*
 * Bundles the header values of one document for a save call as a plain data contract. It holds
 * date and time strings, party and delivery data, and tax, misc, discount, retention and TCS
 * percentages. It also holds quantity, weight and volume totals, transport and e-way bill details,
 * and trade, port and agent references. The class has no methods, and every public field carries
 * [DataMember], so a data-contract serializer writes and reads each one under its exact field
 * name; renaming a field changes what the other side must send. Strings start as string.Empty and
 * nested objects as new instances, but DataContractSerializer does not run field initializers when
 * reading, so a member missing from the payload arrives as null rather than empty.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// With no Name or Namespace given, the contract takes the class name and a namespace derived
    /// from the CLR namespace, so renaming or moving the class changes the contract too.
    /// </summary>
    [DataContract]
    public class LANRERIAInputFor_SaveInDocumentExtin
    {
        /// <summary>
        /// VDate and the two time fields below are strings, so the type enforces no date or time
        /// format, and whatever format the reader expects must come from the caller.
        /// </summary>
        [DataMember]
        public string VDate = string.Empty;

        [DataMember]
        public string TimeOfInvoice = string.Empty;

        [DataMember]
        public string TimeOfRemoval = string.Empty;

        [DataMember]
        public string VID = string.Empty;

        /// <summary>
        /// DocumentUDF and PartyUDF are created when the object is constructed, so code building a
        /// new input can set their members directly without allocating them first.
        /// </summary>
        [DataMember]
        public LANRERIAWebDocumentUDF DocumentUDF = new LANRERIAWebDocumentUDF();

        [DataMember]
        public LANRERIAWebPartyDocInfo.UDFInfo PartyUDF = new LANRERIAWebPartyDocInfo.UDFInfo();

        [DataMember]
        public string PartyAddress = string.Empty;

        /// <summary>
        /// TaxRate and the percentage fields that follow are doubles that default to 0, with no
        /// range check here, so an unset percentage and an explicit 0 look the same.
        /// </summary>
        [DataMember]
        public double TaxRate;

        /// <summary>
        /// The ten misc percentages are separate members rather than a list, so an eleventh slot
        /// would need a new field and a contract change.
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
        public double TCSPercentage;

        [DataMember]
        public string EWayBillNo = string.Empty;

        [DataMember]
        public string TransporterRecpNo = string.Empty;

        [DataMember]
        public string TransporterRecpDate = string.Empty;

        [DataMember]
        public string TransporterID = string.Empty;

        [DataMember]
        public string Vehicle = string.Empty;

        [DataMember]
        public string DocumentThrough = string.Empty;

        [DataMember]
        public string Destination = string.Empty;

        [DataMember]
        public LANRERIAWebAttributes DocLedgerAttributes = new LANRERIAWebAttributes();

        /// <summary>
        /// VType has no initializer, unlike the string and object fields, so it keeps its type's
        /// default until a caller sets it.
        /// </summary>
        [DataMember]
        public LANRERIAMenuMaster VType;

        [DataMember]
        public double ClaimedPercentage;

        [DataMember]
        public double AdvancePercentage;

        [DataMember]
        public double Retention1Per;

        [DataMember]
        public double Retention2Per;

        [DataMember]
        public string BranchID = string.Empty;

        [DataMember]
        public string DivisionID = string.Empty;

        [DataMember]
        public double PromDiscount1Percent;

        [DataMember]
        public double CardDiscountPercentage;

        /// <summary>
        /// These totals are carried as supplied; nothing in this class sums them from line details
        /// or checks them against each other.
        /// </summary>
        [DataMember]
        public double TotalDocQty;

        [DataMember]
        public double TotalStkQty;

        [DataMember]
        public double TotalGPackQty;

        [DataMember]
        public double TotalPackQty;

        [DataMember]
        public string AgGENo = string.Empty;

        [DataMember]
        public string AgGEDate = string.Empty;

        [DataMember]
        public string AgAlertNo = string.Empty;

        [DataMember]
        public string AgAlertDate = string.Empty;

        [DataMember]
        public string AgGEID = string.Empty;

        [DataMember]
        public string AgAlertID = string.Empty;

        [DataMember]
        public string AgBillID = string.Empty;

        /// <summary>
        /// TransportationChargesType is a raw int here, while LANRERIAInputFor_SaveTransportation
        /// types its same-named field as LANRERIATransportationCharges, so moving a value between
        /// the two needs a cast and relies on the number matching a member of that type.
        /// </summary>
        [DataMember]
        public int TransportationChargesType;

        [DataMember]
        public double TransportationAmount;

        [DataMember]
        public string DocumentGateEntryID = string.Empty;

        [DataMember]
        public int PostingOption;

        [DataMember]
        public string PartyBankID = string.Empty;

        [DataMember]
        public string DeliveryAddress = string.Empty;

        [DataMember]
        public string AutoExpiryDate = string.Empty;

        [DataMember]
        public LANRERIAWebPartyDocInfo.PayTermsInfo MultiPartPayTerms = new LANRERIAWebPartyDocInfo.PayTermsInfo();

        [DataMember]
        public double NoOfBoxes_Packets;

        [DataMember]
        public string ClassificationID = string.Empty;

        [DataMember]
        public int CreditDaysBasedOn;

        [DataMember]
        public string DispatchMode = string.Empty;

        [DataMember]
        public string GuarantorID = string.Empty;

        [DataMember]
        public string ExportLicenseID = string.Empty;

        [DataMember]
        public double RetentionOtherPer;

        [DataMember]
        public string LCID = string.Empty;

        [DataMember]
        public string LCDate = string.Empty;

        [DataMember]
        public string ContactPersonID = string.Empty;

        [DataMember]
        public string PrintFormatID = string.Empty;

        [DataMember]
        public string SubGuarantorID = string.Empty;

        [DataMember]
        public double TotalNetWeight;

        [DataMember]
        public double FocusLicenseValue;

        [DataMember]
        public string RateListID = string.Empty;

        [DataMember]
        public string PayTerms = string.Empty;

        [DataMember]
        public string BillOfEntryNo = string.Empty;

        [DataMember]
        public string BillOfEntryDate = string.Empty;

        [DataMember]
        public double BillOfEntryValue;

        [DataMember]
        public IDName PlaceOfSupply = new IDName();

        [DataMember]
        public double CessValue;

        [DataMember]
        public string TelrerexVehicleEntryID = string.Empty;

        [DataMember]
        public int KanTransportationMode;

        [DataMember]
        public int KanVehicleType;

        [DataMember]
        public string KanDestinationID = string.Empty;

        [DataMember]
        public string DiscountCategoryID = string.Empty;

        [DataMember]
        public string PortOfDischarge = string.Empty;

        /// <summary>
        /// EWayBillDate and EWayValidUpto pair with EWayBillNo above and, like every date in this
        /// class, are strings that nothing here validates.
        /// </summary>
        [DataMember]
        public string EWayBillDate = string.Empty;

        [DataMember]
        public string EWayValidUpto = string.Empty;

        [DataMember]
        public string PortOfLoading = string.Empty;

        [DataMember]
        public string OriginCountryID = string.Empty;

        [DataMember]
        public string DestinationCountryID = string.Empty;

        [DataMember]
        public string ClearingForwardingAgentID = string.Empty;

        [DataMember]
        public int INCOTerms;

        [DataMember]
        public string INCOPlace = string.Empty;

        [DataMember]
        public string PaymentMode = string.Empty;

        [DataMember]
        public string ShippingAgentID = string.Empty;

        [DataMember]
        public double TotalCBM;

        [DataMember]
        public double VolumeWeight;

        [DataMember]
        public double TotalGrossWt;

        [DataMember]
        public string Marka = string.Empty;

        [DataMember]
        public int CreditDays;

        [DataMember]
        public string AgDocNo = string.Empty;

        [DataMember]
        public string AgDocDate = string.Empty;

        [DataMember]
        public string VehicleCategoryID = string.Empty;

        [DataMember]
        public string DeliveryPriorityID = string.Empty;

        [DataMember]
        public string ConsigneeID = string.Empty;

        /// <summary>
        /// PartyEndUserDetail is also allocated up front, so a newly constructed input always has a
        /// non-null end-user detail until something assigns null.
        /// </summary>
        [DataMember]
        public LANRERIAWebPartyDocInfo.EndUserDetail PartyEndUserDetail = new LANRERIAWebPartyDocInfo.EndUserDetail();
    }
}
