/*
 * Reads a saved document's extra details through two database queries, both keyed by CommonInfo.ID
 * in the database named by apiData.db_name, and copies the first row of each into objects the
 * caller already owns. The first query fills the UDF, logistic, party, billing, ledger-attribute
 * and Cenvat objects. It also fills a newly built extra-info object, which is the return value.
 * The second query fills only the end-customer part of PartyInfo. Each value is read from a named
 * column, so both queries must return the column names used here. The method works only on locals
 * and its arguments, and the caller must create every nested object it passes in, since those are
 * written without null checks.
 */
using System;
using System.Data;
using MySql.Data.MySqlClient;
using LANRERIAIntUtility;
using static SyreZa.FCADBQueries;
namespace SyreZa
{
    /// <summary>
    /// Shared helper that loads a saved document's extra details from the database so an
    /// integration service can display the document.
    /// </summary>
    internal static partial class LANRERIAWebSaveDisplayCommonFunction
    {
        /// <summary>
        /// Fills the caller's UDF, logistic, party, billing, Cenvat and ledger attribute objects in
        /// place and returns a new extra-info object. DocumentUDF, LogisticInfo, PartyInfo,
        /// BillingInfo and DocumentCenvatInfo may each be null to skip that section. apiData and
        /// CommonInfo must not be null, because CommonInfo.ID keys both queries and
        /// CommonInfo.Classification is written without a check. Returns null when either query
        /// puts an error in strErrorInfo.
        /// </summary>
        internal static LANRERIAWebDocumentExtraInfo DisplayDocumentExtin(APIExtendedData apiData, LANRERIAWebTransactionCommonInfo CommonInfo, LANRERIAWebDocumentUDF DocumentUDF, LANRERIAWebLogisticInfo LogisticInfo, LANRERIAWebPartyDocInfo PartyInfo, LANRERIAWebBillingCharges BillingInfo, LANRERIAWebDocumentCenvatInfo DocumentCenvatInfo, out string strErrorInfo)
        {
            //  Get Detailed Client information for Dispalying Document.
            strErrorInfo = string.Empty;
            // The query is keyed only by CommonInfo.ID, in the database named by apiData.db_name.
            DataSet dsDocumentDisplay = LANRERIAWebDataUtility.GetData(LANRERIAGetQuerySubType.DisplayEtDocumentExtin, apiData.db_name, new object[1] { CommonInfo.ID }, false, out strErrorInfo, true);
            // Returning here leaves every caller object untouched, because nothing has been
            // written yet, and strErrorInfo holds whatever the first query set.
            if (!String.IsNullOrWhiteSpace(strErrorInfo)) { return null; }
            // The result object is built only after the first query succeeds. If the second query
            // fails later, this object is dropped and null is returned, even though it may already
            // hold values.
            LANRERIAWebDocumentExtraInfo documentExtraInfo = new LANRERIAWebDocumentExtraInfo();
            // When the query gives no usable data set, every section below is skipped. The
            // returned object then keeps the defaults it was constructed with.
            if (LANRERIAValidateData.IsNotValidDataSet(dsDocumentDisplay) == false)
            {

                // Only the first row is read, and any further rows for the same ID are ignored.
                DataRow drDocumentExtin = dsDocumentDisplay.Tables[0].Rows[0];
                // Each UDFn column maps to the property with the same number, from UDF1 to UDF20.
                // The DataRow indexer throws ArgumentException for a column name the query did not
                // return, so every column read by a section that runs must be in the result.
                if (DocumentUDF != null)
                {
                    DocumentUDF.UDF1 = LANRERIAConvert.ToString(drDocumentExtin["UDF1"]);
                    DocumentUDF.UDF2 = LANRERIAConvert.ToString(drDocumentExtin["UDF2"]);
                    DocumentUDF.UDF3 = LANRERIAConvert.ToString(drDocumentExtin["UDF3"]);
                    DocumentUDF.UDF4 = LANRERIAConvert.ToString(drDocumentExtin["UDF4"]);
                    DocumentUDF.UDF5 = LANRERIAConvert.ToString(drDocumentExtin["UDF5"]);
                    DocumentUDF.UDF6 = LANRERIAConvert.ToString(drDocumentExtin["UDF6"]);
                    DocumentUDF.UDF7 = LANRERIAConvert.ToString(drDocumentExtin["UDF7"]);
                    DocumentUDF.UDF8 = LANRERIAConvert.ToString(drDocumentExtin["UDF8"]);
                    DocumentUDF.UDF9 = LANRERIAConvert.ToString(drDocumentExtin["UDF9"]);
                    DocumentUDF.UDF10 = LANRERIAConvert.ToString(drDocumentExtin["UDF10"]);
                    DocumentUDF.UDF11 = LANRERIAConvert.ToString(drDocumentExtin["UDF11"]);
                    DocumentUDF.UDF12 = LANRERIAConvert.ToString(drDocumentExtin["UDF12"]);
                    DocumentUDF.UDF13 = LANRERIAConvert.ToString(drDocumentExtin["UDF13"]);
                    DocumentUDF.UDF14 = LANRERIAConvert.ToString(drDocumentExtin["UDF14"]);
                    DocumentUDF.UDF15 = LANRERIAConvert.ToString(drDocumentExtin["UDF15"]);
                    DocumentUDF.UDF16 = LANRERIAConvert.ToString(drDocumentExtin["UDF16"]);
                    DocumentUDF.UDF17 = LANRERIAConvert.ToString(drDocumentExtin["UDF17"]);
                    DocumentUDF.UDF18 = LANRERIAConvert.ToString(drDocumentExtin["UDF18"]);
                    DocumentUDF.UDF19 = LANRERIAConvert.ToString(drDocumentExtin["UDF19"]);
                    DocumentUDF.UDF20 = LANRERIAConvert.ToString(drDocumentExtin["UDF20"]);
                }
                // Only LogisticInfo itself is null-checked. Its nested Transporter,
                // VehicleCategory, DeliveryPriority, TelrerexVehicleEntry, ExportLicense,
                // OriginCountry, DestinationCountry, ClearingForwardingAgent and ShippingAgent
                // objects are used directly. A missing one throws NullReferenceException part way,
                // after the UDF section has already been written.
                if (LogisticInfo != null)
                {
                    // The e-way bill number is read from the WayFormOrigin column.
                    LogisticInfo.EWayBillNo = LANRERIAConvert.ToString(drDocumentExtin["WayFormOrigin"]);
                    // Dates go through ToDateTimeString, so the date properties here and elsewhere
                    // in this method hold text, not DateTime values.
                    LogisticInfo.EWayBillDate = LANRERIAConvert.ToDateTimeString(drDocumentExtin["EWayBillDate"]);
                    LogisticInfo.BillOfEntryNo = LANRERIAConvert.ToString(drDocumentExtin["BillOfEntryNo"]);
                    LogisticInfo.BillOfEntryDate = LANRERIAConvert.ToDateTimeString(drDocumentExtin["BillOfEntryDate"]);
                    LogisticInfo.BillOfEntryValue = LANRERIAConvert.ToDouble(drDocumentExtin["BillOfEntryValue"]);
                    // TimeOfInvoice and TimeOfRemoval are read from the DTTimePreparation and
                    // DtTimeRemoval columns, not from columns named after the properties.
                    LogisticInfo.TimeOfInvoice = LANRERIAConvert.ToDateTimeString(drDocumentExtin["DTTimePreparation"]);
                    LogisticInfo.TimeOfRemoval = LANRERIAConvert.ToDateTimeString(drDocumentExtin["DtTimeRemoval"]);
                    // The transporter receipt number and date are read from the ShipDocNo and
                    // ShipDocDate columns.
                    LogisticInfo.TransporterRecpNo = LANRERIAConvert.ToString(drDocumentExtin["ShipDocNo"]);
                    LogisticInfo.TransporterRecpDate = LANRERIAConvert.ToDateTimeString(drDocumentExtin["ShipDocDate"]);
                    // SetValue takes the ID first and the name second, matching each ID/Name
                    // column pair in the row.
                    LogisticInfo.Transporter.SetValue(LANRERIAConvert.ToString(drDocumentExtin["ShipCompID"]), LANRERIAConvert.ToString(drDocumentExtin["ShipCompName"]));
                    LogisticInfo.VehicleCategory.SetValue(LANRERIAConvert.ToString(drDocumentExtin["VehicleCategoryID"]), LANRERIAConvert.ToString(drDocumentExtin["VehicleCategoryName"]));
                    LogisticInfo.DeliveryPriority.SetValue(LANRERIAConvert.ToString(drDocumentExtin["DeliveryPriorityID"]), LANRERIAConvert.ToString(drDocumentExtin["DeliveryPriorityName"]));
                    LogisticInfo.TelrerexVehicleEntry.SetValue(LANRERIAConvert.ToString(drDocumentExtin["TelrerexVehicleGateEntryID"]), LANRERIAConvert.ToString(drDocumentExtin["TelrerexVehicleGateEntryName"]));
                    LogisticInfo.ExportLicense.SetValue(LANRERIAConvert.ToString(drDocumentExtin["ExportLicenseID"]), LANRERIAConvert.ToString(drDocumentExtin["ExportLicenseName"]));
                    // Vehicle holds the VehicleNo column as plain text, separate from the
                    // VehicleCategory reference set above.
                    LogisticInfo.Vehicle = LANRERIAConvert.ToString(drDocumentExtin["VehicleNo"]);
                    LogisticInfo.DocumentThrough = LANRERIAConvert.ToString(drDocumentExtin["DocumentThrough"]);
                    LogisticInfo.Destination = LANRERIAConvert.ToString(drDocumentExtin["Destination"]);
                    // The stored integer is cast without a range check, so a number that is not a
                    // defined member of the enum is kept as-is. The same holds for the other enum
                    // casts in this method.
                    LogisticInfo.TransportationChargesType = (LANRERIATransportationCharges)LANRERIAConvert.ToInt32(drDocumentExtin["TransportationCharges"]);
                    // TransportationAmount is read from the column named just Amount, the only
                    // unprefixed amount column read from this row.
                    LogisticInfo.TransportationAmount = LANRERIAConvert.ToDouble(drDocumentExtin["Amount"]);
                    // Counts, weights and volumes are read as doubles, so NoOfBoxes_Packets can
                    // hold a fractional value.
                    LogisticInfo.NoOfBoxes_Packets = LANRERIAConvert.ToDouble(drDocumentExtin["NoOfBoxes_Packets"]);
                    LogisticInfo.TotalGrossWt = LANRERIAConvert.ToDouble(drDocumentExtin["TotalGrossWt"]);
                    LogisticInfo.TotalNetWeight = LANRERIAConvert.ToDouble(drDocumentExtin["TotalNetWeight"]);
                    LogisticInfo.FocusLicenseValue = LANRERIAConvert.ToDouble(drDocumentExtin["FocusLicenseValue"]);
                    LogisticInfo.DispatchMode = LANRERIAConvert.ToString(drDocumentExtin["DispatchMode"]);
                    LogisticInfo.PortOfDischarge = LANRERIAConvert.ToString(drDocumentExtin["PortOfDischarge"]);
                    LogisticInfo.Marka = LANRERIAConvert.ToString(drDocumentExtin["Marka"]);
                    LogisticInfo.TotalCBM = LANRERIAConvert.ToDouble(drDocumentExtin["TotalCBM"]);
                    LogisticInfo.VolumeWeight = LANRERIAConvert.ToDouble(drDocumentExtin["VolumeWeight"]);
                    LogisticInfo.INCOTerms = (FCAINCOTerms)LANRERIAConvert.ToInt32(drDocumentExtin["INCOTerms"]);
                    LogisticInfo.INCOPlace = LANRERIAConvert.ToString(drDocumentExtin["INCOPlace"]);
                    LogisticInfo.PortOfLoading = LANRERIAConvert.ToString(drDocumentExtin["PortOfLoading"]);
                    // Only the ids are set for the countries and agents. Their names are left as
                    // they already were on the caller's objects.
                    LogisticInfo.OriginCountry.id = LANRERIAConvert.ToString(drDocumentExtin["OriginCountryID"]);
                    LogisticInfo.DestinationCountry.id = LANRERIAConvert.ToString(drDocumentExtin["DestinationCountryID"]);
                    LogisticInfo.ClearingForwardingAgent.id = LANRERIAConvert.ToString(drDocumentExtin["ClearingForwardingAgentID"]);

                    LogisticInfo.ShippingAgent.id = LANRERIAConvert.ToString(drDocumentExtin["ShippingAgentID"]);

                }
                // As with LogisticInfo, only PartyInfo is null-checked. PartyBank, PrintFormat,
                // PartyUDF, MultiPartPayTerms with its five parts, Guarantor, SubGuarantor, LC,
                // ContactPerson and PlaceOfSupply must all exist beforehand.
                if (PartyInfo != null)
                {
                    PartyInfo.PartyBank.SetValue(LANRERIAConvert.ToString(drDocumentExtin["BankRefID"]), LANRERIAConvert.ToString(drDocumentExtin["BankRefName"]));
                    PartyInfo.PrintFormat.SetValue(LANRERIAConvert.ToString(drDocumentExtin["PrintFormatID"]), LANRERIAConvert.ToString(drDocumentExtin["PrintFormatName"]));
                    PartyInfo.PayTerms = LANRERIAConvert.ToString(drDocumentExtin["PayTerms"]);
                    // The party has ten UDFs, read from PartyUDF1 to PartyUDF10. These are kept
                    // apart from the twenty document UDFs above.
                    PartyInfo.PartyUDF.UDF1 = LANRERIAConvert.ToString(drDocumentExtin["PartyUDF1"]);
                    PartyInfo.PartyUDF.UDF2 = LANRERIAConvert.ToString(drDocumentExtin["PartyUDF2"]);
                    PartyInfo.PartyUDF.UDF3 = LANRERIAConvert.ToString(drDocumentExtin["PartyUDF3"]);
                    PartyInfo.PartyUDF.UDF4 = LANRERIAConvert.ToString(drDocumentExtin["PartyUDF4"]);
                    PartyInfo.PartyUDF.UDF5 = LANRERIAConvert.ToString(drDocumentExtin["PartyUDF5"]);
                    PartyInfo.PartyUDF.UDF6 = LANRERIAConvert.ToString(drDocumentExtin["PartyUDF6"]);
                    PartyInfo.PartyUDF.UDF7 = LANRERIAConvert.ToString(drDocumentExtin["PartyUDF7"]);
                    PartyInfo.PartyUDF.UDF8 = LANRERIAConvert.ToString(drDocumentExtin["PartyUDF8"]);
                    PartyInfo.PartyUDF.UDF9 = LANRERIAConvert.ToString(drDocumentExtin["PartyUDF9"]);
                    PartyInfo.PartyUDF.UDF10 = LANRERIAConvert.ToString(drDocumentExtin["PartyUDF10"]);
                    PartyInfo.Address = LANRERIAConvert.ToString(drDocumentExtin["Address"]);
                    PartyInfo.PaymentMode = LANRERIAConvert.ToString(drDocumentExtin["PaymentMode"]);
                    PartyInfo.DeliveryAddress = LANRERIAConvert.ToString(drDocumentExtin["DeliveryAddress"]);
                    // Credit days are set for all five payment parts, but due days are set only
                    // for the three retention parts. Advance and Progressive get no due days from
                    // this row.
                    PartyInfo.MultiPartPayTerms.Advance.CreditDays = LANRERIAConvert.ToInt32(drDocumentExtin["AdvanceCreditDays"]);
                    PartyInfo.MultiPartPayTerms.Progressive.CreditDays = LANRERIAConvert.ToInt32(drDocumentExtin["ProgressiveCreditDays"]);
                    PartyInfo.MultiPartPayTerms.RetentionPAC.CreditDays = LANRERIAConvert.ToInt32(drDocumentExtin["RetentionPACCreditDays"]);
                    // The column spellings differ here: RetentionOthers reads its credit days from
                    // RetentionOtherCreditDays but its due days from RetentionOthersDueDays. Keep
                    // both spellings in step with the query.
                    PartyInfo.MultiPartPayTerms.RetentionOthers.CreditDays = LANRERIAConvert.ToInt32(drDocumentExtin["RetentionOtherCreditDays"]);
                    PartyInfo.MultiPartPayTerms.RetentionFAC.CreditDays = LANRERIAConvert.ToInt32(drDocumentExtin["RetentionFACCreditDays"]);
                    PartyInfo.MultiPartPayTerms.RetentionPAC.RetDueDays = LANRERIAConvert.ToInt32(drDocumentExtin["RetentionPACDueDays"]);
                    PartyInfo.MultiPartPayTerms.RetentionFAC.RetDueDays = LANRERIAConvert.ToInt32(drDocumentExtin["RetentionFACDueDays"]);
                    PartyInfo.MultiPartPayTerms.RetentionOthers.RetDueDays = LANRERIAConvert.ToInt32(drDocumentExtin["RetentionOthersDueDays"]);
                    
                    PartyInfo.Guarantor.SetValue(LANRERIAConvert.ToString(drDocumentExtin["GuarantorID"]), LANRERIAConvert.ToString(drDocumentExtin["GuarantorName"]));
                    PartyInfo.SubGuarantor.SetValue(LANRERIAConvert.ToString(drDocumentExtin["SubGuarantorID"]), LANRERIAConvert.ToString(drDocumentExtin["SubGuarantorName"]));
                    // Only the letter of credit id is set here, and its name is not read.
                    PartyInfo.LC.id = LANRERIAConvert.ToString(drDocumentExtin["LCID"]);
                    PartyInfo.LCDate = LANRERIAConvert.ToDateTimeString(drDocumentExtin["LCDate"]);
                    PartyInfo.ContactPerson.SetValue(LANRERIAConvert.ToString(drDocumentExtin["ContactPersonID"]), LANRERIAConvert.ToString(drDocumentExtin["ContactPersonName"]));
                    // PlaceOfSupply takes its id and name from the DeliveryStateID and
                    // DeliveryStateName columns.
                    PartyInfo.PlaceOfSupply.SetValue(LANRERIAConvert.ToString(drDocumentExtin["DeliveryStateID"]), LANRERIAConvert.ToString(drDocumentExtin["DeliveryStateName"]));
                    // CreditDaysBasedOn and CreditDays apply to the whole document. They are set
                    // separately from the per-part credit days in MultiPartPayTerms above.
                    PartyInfo.CreditDaysBasedOn = (LANRERIACreditDaysBasedOn)LANRERIAConvert.ToInt32(drDocumentExtin["CreditDaysBasedOn"]);
                    PartyInfo.CreditDays = LANRERIAConvert.ToInt32(drDocumentExtin["CreditDays"]);
                }

                // BillingInfo receives only plain doubles and no nested objects, so its own null
                // check is the only one this section needs.
                if (BillingInfo != null)
                {
                    // These are stored percentages copied as they are. CessValue is the exception:
                    // it holds the CessAmountTotal amount, not a rate.
                    BillingInfo.TaxRate = LANRERIAConvert.ToDouble(drDocumentExtin["TaxPer"]);
                    BillingInfo.Misc1Percent = LANRERIAConvert.ToDouble(drDocumentExtin["MiscPer1"]);
                    BillingInfo.Misc2Percent = LANRERIAConvert.ToDouble(drDocumentExtin["MiscPer2"]);
                    BillingInfo.Misc3Percent = LANRERIAConvert.ToDouble(drDocumentExtin["MiscPer3"]);
                    BillingInfo.Misc4Percent = LANRERIAConvert.ToDouble(drDocumentExtin["MiscPer4"]);
                    BillingInfo.Misc5Percent = LANRERIAConvert.ToDouble(drDocumentExtin["MiscPer5"]);
                    BillingInfo.Misc6Percent = LANRERIAConvert.ToDouble(drDocumentExtin["MiscPer6"]);
                    BillingInfo.Misc7Percent = LANRERIAConvert.ToDouble(drDocumentExtin["MiscPer7"]);
                    BillingInfo.Misc8Percent = LANRERIAConvert.ToDouble(drDocumentExtin["MiscPer8"]);
                    BillingInfo.Misc9Percent = LANRERIAConvert.ToDouble(drDocumentExtin["MiscPer9"]);
                    BillingInfo.Misc10Percent = LANRERIAConvert.ToDouble(drDocumentExtin["MiscPer10"]);
                    // Disc1Per and Disc2Per map to Discount1Percent and Discount2Percent, and
                    // PromDisc1Per maps to PromDiscount1Percent.
                    BillingInfo.Discount1Percent = LANRERIAConvert.ToDouble(drDocumentExtin["Disc1Per"]);
                    BillingInfo.Discount2Percent = LANRERIAConvert.ToDouble(drDocumentExtin["Disc2Per"]);
                    BillingInfo.PromDiscount1Percent = LANRERIAConvert.ToDouble(drDocumentExtin["PromDisc1Per"]);
                    // CardDiscountPercentage is stored in the PromDisc2Per column.
                    BillingInfo.CardDiscountPercentage = LANRERIAConvert.ToDouble(drDocumentExtin["PromDisc2Per"]);
                    // The TCS, claim and advance rates come from the TCSPer, ClaimPer and
                    // AdvancePer columns.
                    BillingInfo.TCSPercentage = LANRERIAConvert.ToDouble(drDocumentExtin["TCSPer"]);
                    BillingInfo.ClaimedPercentage = LANRERIAConvert.ToDouble(drDocumentExtin["ClaimPer"]);
                    BillingInfo.AdvancePercentage = LANRERIAConvert.ToDouble(drDocumentExtin["AdvancePer"]);
                    BillingInfo.Retention1Per = LANRERIAConvert.ToDouble(drDocumentExtin["Retention1Per"]);
                    BillingInfo.Retention2Per = LANRERIAConvert.ToDouble(drDocumentExtin["Retention2Per"]);
                    BillingInfo.RetentionOtherPer = LANRERIAConvert.ToDouble(drDocumentExtin["RetentionOtherPer"]);
                    BillingInfo.CessValue = LANRERIAConvert.ToDouble(drDocumentExtin["CessAmountTotal"]);
                }

                // Ledger attributes are filled only when the caller's CommonInfo already carries
                // an attribute object. A null there skips all ten attributes and the employee.
                if (CommonInfo.PostingGLLedgerAttributes != null)
                {
                    // Each AttributeN pairs GLAttribIDN with GLAttribNameN, for N from 1 to 10.
                    // All ten objects and Employee must already exist, because only their parent
                    // is null-checked.
                    CommonInfo.PostingGLLedgerAttributes.Attribute1.SetValue(LANRERIAConvert.ToString(drDocumentExtin["GLAttribID1"]), LANRERIAConvert.ToString(drDocumentExtin["GLAttribName1"]));
                    CommonInfo.PostingGLLedgerAttributes.Attribute2.SetValue(LANRERIAConvert.ToString(drDocumentExtin["GLAttribID2"]), LANRERIAConvert.ToString(drDocumentExtin["GLAttribName2"]));
                    CommonInfo.PostingGLLedgerAttributes.Attribute3.SetValue(LANRERIAConvert.ToString(drDocumentExtin["GLAttribID3"]), LANRERIAConvert.ToString(drDocumentExtin["GLAttribName3"]));
                    CommonInfo.PostingGLLedgerAttributes.Attribute4.SetValue(LANRERIAConvert.ToString(drDocumentExtin["GLAttribID4"]), LANRERIAConvert.ToString(drDocumentExtin["GLAttribName4"]));
                    CommonInfo.PostingGLLedgerAttributes.Attribute5.SetValue(LANRERIAConvert.ToString(drDocumentExtin["GLAttribID5"]), LANRERIAConvert.ToString(drDocumentExtin["GLAttribName5"]));
                    CommonInfo.PostingGLLedgerAttributes.Attribute6.SetValue(LANRERIAConvert.ToString(drDocumentExtin["GLAttribID6"]), LANRERIAConvert.ToString(drDocumentExtin["GLAttribName6"]));
                    CommonInfo.PostingGLLedgerAttributes.Attribute7.SetValue(LANRERIAConvert.ToString(drDocumentExtin["GLAttribID7"]), LANRERIAConvert.ToString(drDocumentExtin["GLAttribName7"]));
                    CommonInfo.PostingGLLedgerAttributes.Attribute8.SetValue(LANRERIAConvert.ToString(drDocumentExtin["GLAttribID8"]), LANRERIAConvert.ToString(drDocumentExtin["GLAttribName8"]));
                    CommonInfo.PostingGLLedgerAttributes.Attribute9.SetValue(LANRERIAConvert.ToString(drDocumentExtin["GLAttribID9"]), LANRERIAConvert.ToString(drDocumentExtin["GLAttribName9"]));
                    CommonInfo.PostingGLLedgerAttributes.Attribute10.SetValue(LANRERIAConvert.ToString(drDocumentExtin["GLAttribID10"]), LANRERIAConvert.ToString(drDocumentExtin["GLAttribName10"]));
                    // Employee is set from the EmpID and EmpName columns.
                    CommonInfo.PostingGLLedgerAttributes.Employee.SetValue(LANRERIAConvert.ToString(drDocumentExtin["EmpID"]), LANRERIAConvert.ToString(drDocumentExtin["EmpName"]));
                }

                // Every value in this section is a double or a string, except Manufacturer.
                // Manufacturer is the only nested object here and must already exist.
                if (DocumentCenvatInfo != null)
                {
                    // CVDPercentage is read from CenvatBEDRate and SpecialCVDPercentage from
                    // CenvatAEDRate, so the property names and column names do not line up.
                    DocumentCenvatInfo.CVDPercentage = LANRERIAConvert.ToDouble(LANRERIAConvert.ToDouble(drDocumentExtin["CenvatBEDRate"]));
                    DocumentCenvatInfo.SpecialCVDPercentage = LANRERIAConvert.ToDouble(drDocumentExtin["CenvatAEDRate"]);
                    DocumentCenvatInfo.EDUPercentage = LANRERIAConvert.ToDouble(drDocumentExtin["CenvatEDURate"]);
                    // SHECessPercentage reads CenvatSCessRate, while its customs counterpart below
                    // reads CustomSCessRate.
                    DocumentCenvatInfo.SHECessPercentage = LANRERIAConvert.ToDouble(drDocumentExtin["CenvatSCessRate"]);
                    // Basic customs duty and the two customs rates that follow come from
                    // Custom-prefixed columns instead of Cenvat-prefixed ones.
                    DocumentCenvatInfo.BCDPercentage = LANRERIAConvert.ToDouble(drDocumentExtin["CustomBCDRate"]);
                    DocumentCenvatInfo.SHECessCustomPercentage = LANRERIAConvert.ToDouble(drDocumentExtin["CustomSCessRate"]);
                    DocumentCenvatInfo.EDUCustomPercentage = LANRERIAConvert.ToDouble(drDocumentExtin["CustomEDURate"]);
                    // Quantity and basic rate come from the CenVatQty and CenVatRate columns.
                    DocumentCenvatInfo.TotalQty = LANRERIAConvert.ToDouble(drDocumentExtin["CenVatQty"]);
                    DocumentCenvatInfo.BasicRate = LANRERIAConvert.ToDouble(drDocumentExtin["CenVatRate"]);
                    // Manufacturer is set from the CenVatManufID and CenVatManufName columns.
                    DocumentCenvatInfo.Manufacturer.SetValue(LANRERIAConvert.ToString(drDocumentExtin["CenVatManufID"]), LANRERIAConvert.ToString(drDocumentExtin["CenVatManufName"]));
                    // The invoice number and entry page number are kept as text, and the invoice
                    // date is converted like the other dates.
                    DocumentCenvatInfo.InvoiceNo = LANRERIAConvert.ToString(drDocumentExtin["CenVatInvNo"]);
                    DocumentCenvatInfo.InvoiceDate = LANRERIAConvert.ToDateTimeString(drDocumentExtin["CenVatInvDate"]);
                    DocumentCenvatInfo.EntryPageNo = LANRERIAConvert.ToString(drDocumentExtin["CenVatEntryPageNo"]);

                }

                // These document-level fields are set whenever a row exists, regardless of which
                // caller objects were passed as null.
                documentExtraInfo.AgDocNo = LANRERIAConvert.ToString(drDocumentExtin["AgDocNo"]);
                // The document, gate-entry and alert references each pair a number with a date:
                // AgDocNo with AgDocDate, AgGENo with AgGEDate, and AgAlertNo with AgAlertDate.
                documentExtraInfo.AgDocDate = LANRERIAConvert.ToDateTimeString(drDocumentExtin["AgDocDate"]);
                documentExtraInfo.AgGENo = LANRERIAConvert.ToString(drDocumentExtin["AgGENo"]);
                documentExtraInfo.AgGEDate = LANRERIAConvert.ToDateTimeString(drDocumentExtin["AgGEDate"]);
                documentExtraInfo.AgAlertNo = LANRERIAConvert.ToString(drDocumentExtin["AgAlertNo"]);
                documentExtraInfo.AgAlertDate = LANRERIAConvert.ToDateTimeString(drDocumentExtin["AgAlertDate"]);
                documentExtraInfo.PostingOption = (LANRERIAPostingOption)LANRERIAConvert.ToInt32(drDocumentExtin["PostingOption"]);
                // AutoExpiryDate is read from the ExpiredOn column.
                documentExtraInfo.AutoExpiryDate = LANRERIAConvert.ToDateTimeString(drDocumentExtin["ExpiredOn"]);
                // Only IDs come back for these four references. Their names are set to empty
                // strings.
                documentExtraInfo.AgAlert.SetValue(LANRERIAConvert.ToString(drDocumentExtin["AgAlertID"]), "");
                // The extra-info object was created with no arguments just before the first query.
                // Its AgAlert, AgGE, AgBill, DocumentGateEntry, RateList, DiscountCategory and
                // KanDestination objects must therefore be created by its own initialisation.
                documentExtraInfo.AgGE.SetValue(LANRERIAConvert.ToString(drDocumentExtin["AgGEID"]), "");
                documentExtraInfo.AgBill.SetValue(LANRERIAConvert.ToString(drDocumentExtin["AgBillID"]), "");
                documentExtraInfo.DocumentGateEntry.SetValue(LANRERIAConvert.ToString(drDocumentExtin["DocGateEntryID"]), "");
                // Classification is written whenever a row exists, whatever the
                // PostingGLLedgerAttributes check above found, so CommonInfo.Classification must
                // already be non-null.
                CommonInfo.Classification.SetValue(LANRERIAConvert.ToString(drDocumentExtin["ClassificationCodeID"]), LANRERIAConvert.ToString(drDocumentExtin["ClassificationCodeName"]));
                // RateList and DiscountCategory, unlike the four references above, get both an id
                // and a name from the row.
                documentExtraInfo.RateList.SetValue(LANRERIAConvert.ToString(drDocumentExtin["RateListID"]), LANRERIAConvert.ToString(drDocumentExtin["RateListName"]));
                documentExtraInfo.DiscountCategory.SetValue(LANRERIAConvert.ToString(drDocumentExtin["DiscountCategoryID"]), LANRERIAConvert.ToString(drDocumentExtin["DiscountCategoryName"]));
                // Both Kan enums are cast from stored integers. KanDestination takes its id from
                // the KanDestination column and its name from KanDestinationName.
                documentExtraInfo.KanTransportationMode = (ZennorexTransportationMode)LANRERIAConvert.ToInt32(drDocumentExtin["KanTransportationMode"]);
                documentExtraInfo.KanVehicleType = (ZennorexVehicleType)LANRERIAConvert.ToInt32(drDocumentExtin["KanVehicleType"]);
                documentExtraInfo.KanDestination.SetValue(LANRERIAConvert.ToString(drDocumentExtin["KanDestination"]), LANRERIAConvert.ToString(drDocumentExtin["KanDestinationName"]));
            }

            // This second lookup runs even when the first found no row, so end-customer details
            // can be filled for a document with no extra-info row. If it fails, null is returned,
            // but the caller's objects keep any values the first query already wrote into them.
            DataSet ds = LANRERIAWebDataUtility.GetData(LANRERIAGetQuerySubType.DisplayEtOnlineCustomerInfo, apiData.db_name, new object[1] { CommonInfo.ID }, false, out strErrorInfo, true);
            // strErrorInfo is overwritten by this second call, so on return it reflects only the
            // last query that ran.
            if (!String.IsNullOrWhiteSpace(strErrorInfo)) { return null; }
            // An unusable result skips the block below. The extra-info object from the first query
            // is then still returned.
            if (LANRERIAValidateData.IsNotValidDataSet(ds) == false)
            {
                // As with the first query, only the first row is used.
                DataRow dr = ds.Tables[0].Rows[0];
                // End-customer details are copied only when PartyInfo was passed, although the
                // query above runs either way.
                if (PartyInfo != null)
                {
                    // PartyEndUserDetail and its State object must already exist, because only
                    // PartyInfo is checked before these writes.
                    PartyInfo.PartyEndUserDetail.Name = LANRERIAConvert.ToString(dr["Name"]);
                    PartyInfo.PartyEndUserDetail.Address1 = LANRERIAConvert.ToString(dr["Address1"]);
                    PartyInfo.PartyEndUserDetail.Address2 = LANRERIAConvert.ToString(dr["Address2"]);
                    PartyInfo.PartyEndUserDetail.Address3 = LANRERIAConvert.ToString(dr["Address3"]);
                    PartyInfo.PartyEndUserDetail.City = LANRERIAConvert.ToString(dr["City"]);
                    // State pairs StateID with StateName, while City and PIN are plain text.
                    PartyInfo.PartyEndUserDetail.State.SetValue(LANRERIAConvert.ToString(dr["StateID"]), LANRERIAConvert.ToString(dr["StateName"]));
                    PartyInfo.PartyEndUserDetail.PIN = LANRERIAConvert.ToString(dr["PIN"]);
                }
            }
            // This line is reached only when neither query reported an error. If neither query
            // returned a row, the result is a default-valued object, not null. A null return
            // therefore always means an error was reported.
            return documentExtraInfo;
        }
    }
}
