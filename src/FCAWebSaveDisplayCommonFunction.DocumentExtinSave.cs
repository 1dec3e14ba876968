/*
 * Turns one document-extension input into database write requests and appends them to a
 * caller-supplied list. The method runs no query itself. It builds positional parameter arrays and
 * adds up to four SetDataInfo entries, all aimed at DatabaseType.ForTransaction, in a fixed order:
 * the extension row, a delete of UDF rows, a save of UDF rows, and an optional online-customer
 * row. The delete is added before the UDF save, and both use the same VID, so a caller that runs
 * the list in order gets the delete first. The last entry is added only when the end-user detail
 * is present, the document setup for the voucher type allows it, and either a name or a valid
 * state is supplied.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;

using System.Web.Script.Serialization;

using static SyreZa.FCADBQueries;

using FCAIntUtility; using LANRERIAIntUtility;

namespace SyreZa
{
    internal static partial class LANRERIAWebSaveDisplayCommonFunction
    {
        /// <summary>
        /// Info must be non-null, because every parameter reads from it. lstSetData must also be
        /// non-null; entries are only added to it, and anything already in it stays ahead of them.
        /// apiData is used only to look up the document setup for Info.VType in the final
        /// conditional step. strErrorInfo starts empty and changes only if that lookup runs and
        /// writes to it. Several nested members are read without null checks, so callers must
        /// supply them: Info.PlaceOfSupply always, and each Attribute1 to Attribute10 and Employee
        /// whenever DocLedgerAttributes is non-null.
        /// </summary>
        internal static void SaveInDocumentExtin(APIExtendedData apiData, LANRERIAInputFor_SaveInDocumentExtin Info, List<SetDataInfo> lstSetData, out string strErrorInfo)
        {
            // An out parameter must be assigned on every path, so it is set here first. The only
            // later writer is GetDocumentSetup, and it is reached only when PartyEndUserDetail is
            // non-null. Otherwise the caller always receives this empty string. No error text is
            // added here for problems in the parameter arrays.
            strErrorInfo = "";

            // The voucher date is parsed once here and reused in three places. It supplies the day
            // for both time stamps below, and it is passed again as a plain Date parameter near
            // the end of the extension entry.
            DateTime vDate = LANRERIAConvert.ToDateTimeFromString(Info.VDate);
            // Builds the invoice time stamp from two sources: year, month and day from vDate, and
            // hour, minute and second from the parsed TimeOfInvoice string. For example, if VDate
            // parses to some day D and TimeOfInvoice parses to any day at 14:35:20, the result is
            // day D at 14:35:20. The date part of TimeOfInvoice is ignored, and milliseconds
            // become zero because this DateTime constructor takes no millisecond argument. The
            // same string is parsed three times, once for each component.
            DateTime TimeOfInvoice = new DateTime(vDate.Year, vDate.Month, vDate.Day,
                LANRERIAConvert.ToDateTimeFromString(Info.TimeOfInvoice).Hour,
                LANRERIAConvert.ToDateTimeFromString(Info.TimeOfInvoice).Minute,
                LANRERIAConvert.ToDateTimeFromString(Info.TimeOfInvoice).Second);
            // Works the same way for the removal time: the day comes from vDate and the time of
            // day from TimeOfRemoval. Both stamps therefore always fall on the voucher date, even
            // when the removal string carries a different day. For example, a removal time of
            // 23:10:05 on any day still becomes vDate at 23:10:05.
            DateTime TimeOfRemoval = new DateTime(vDate.Year, vDate.Month, vDate.Day,
                LANRERIAConvert.ToDateTimeFromString(Info.TimeOfRemoval).Hour,
                LANRERIAConvert.ToDateTimeFromString(Info.TimeOfRemoval).Minute,
                LANRERIAConvert.ToDateTimeFromString(Info.TimeOfRemoval).Second);

            // The parameters carry no names, so each value's meaning comes only from its position
            // in this array. Inserting, removing or reordering one entry shifts every later value
            // against the query for SaveEtDocumentExtin. Optional groups fall back on null: a null
            // DocumentUDF, PartyUDF or DocLedgerAttributes gives empty strings, and a null
            // MultiPartPayTerms gives 0. Literal zeros, empty strings, null dates and
            // DBMinimumDate fill positions that take nothing from Info. Document UDF1 to UDF10 sit
            // near the start and UDF11 to UDF20 much later. Some dates are parsed from strings,
            // others passed as they are.
            lstSetData.Add(new SetDataInfo(DatabaseType.ForTransaction, LANRERIASetQuerySubType.SaveEtDocumentExtin,
            new QueryParamML[]
            {
                        new QueryParamML(ParamTypeML.Guid,        Info.VID),

                        new QueryParamML(ParamTypeML.String,  Info.DocumentUDF == null ? string.Empty : Info.DocumentUDF.UDF1),
                        new QueryParamML(ParamTypeML.String,  Info.DocumentUDF == null ? string.Empty : Info.DocumentUDF.UDF2),
                        new QueryParamML(ParamTypeML.String,  Info.DocumentUDF == null ? string.Empty : Info.DocumentUDF.UDF3),
                        new QueryParamML(ParamTypeML.String,  Info.DocumentUDF == null ? string.Empty : Info.DocumentUDF.UDF4),
                        new QueryParamML(ParamTypeML.String,  Info.DocumentUDF == null ? string.Empty : Info.DocumentUDF.UDF5),
                        new QueryParamML(ParamTypeML.String,  Info.DocumentUDF == null ? string.Empty : Info.DocumentUDF.UDF6),
                        new QueryParamML(ParamTypeML.String,  Info.DocumentUDF == null ? string.Empty : Info.DocumentUDF.UDF7),
                        new QueryParamML(ParamTypeML.String,  Info.DocumentUDF == null ? string.Empty : Info.DocumentUDF.UDF8),
                        new QueryParamML(ParamTypeML.String,  Info.DocumentUDF == null ? string.Empty : Info.DocumentUDF.UDF9),
                        new QueryParamML(ParamTypeML.String,  Info.DocumentUDF == null ? string.Empty : Info.DocumentUDF.UDF10),

                        new QueryParamML(ParamTypeML.String,  Info.PartyUDF == null ? string.Empty : Info.PartyUDF.UDF1),
                        new QueryParamML(ParamTypeML.String,  Info.PartyUDF == null ? string.Empty : Info.PartyUDF.UDF2),
                        new QueryParamML(ParamTypeML.String,  Info.PartyUDF == null ? string.Empty : Info.PartyUDF.UDF3),
                        new QueryParamML(ParamTypeML.String,  Info.PartyUDF == null ? string.Empty : Info.PartyUDF.UDF4),
                        new QueryParamML(ParamTypeML.String,  Info.PartyUDF == null ? string.Empty : Info.PartyUDF.UDF5),
                        new QueryParamML(ParamTypeML.String,  Info.PartyUDF == null ? string.Empty : Info.PartyUDF.UDF6),
                        new QueryParamML(ParamTypeML.String,  Info.PartyUDF == null ? string.Empty : Info.PartyUDF.UDF7),
                        new QueryParamML(ParamTypeML.String,  Info.PartyUDF == null ? string.Empty : Info.PartyUDF.UDF8),
                        new QueryParamML(ParamTypeML.String,  Info.PartyUDF == null ? string.Empty : Info.PartyUDF.UDF9),
                        new QueryParamML(ParamTypeML.String,  Info.PartyUDF == null ? string.Empty : Info.PartyUDF.UDF10),

                        new QueryParamML(ParamTypeML.String,  Info.PartyAddress),
                        
                        new QueryParamML(ParamTypeML.Double,  Info.TaxRate),
                        new QueryParamML(ParamTypeML.Double,  0),
                        new QueryParamML(ParamTypeML.Double,  Info.Misc1Percent),
                        new QueryParamML(ParamTypeML.Double,  Info.Misc2Percent),
                        new QueryParamML(ParamTypeML.Double,  Info.Misc3Percent),
                        new QueryParamML(ParamTypeML.Double,  Info.Misc4Percent),
                        new QueryParamML(ParamTypeML.Double,  Info.Misc5Percent),
                        new QueryParamML(ParamTypeML.Double,  Info.Misc6Percent),
                        new QueryParamML(ParamTypeML.Double,  Info.Misc7Percent),
                        new QueryParamML(ParamTypeML.Double,  Info.Misc8Percent),
                        new QueryParamML(ParamTypeML.Double,  Info.Misc9Percent),
                        new QueryParamML(ParamTypeML.Double,  Info.Misc10Percent),

                        new QueryParamML(ParamTypeML.Double,  Info.Discount1Percent),
                        new QueryParamML(ParamTypeML.Double,  Info.Discount2Percent),
                        new QueryParamML(ParamTypeML.Double,  0),
                        new QueryParamML(ParamTypeML.Double,  0),
                        new QueryParamML(ParamTypeML.Double,  0),
                        new QueryParamML(ParamTypeML.Double,  0),

                        new QueryParamML(ParamTypeML.Double,  Info.TCSPercentage),

                        new QueryParamML(ParamTypeML.String,  Info.EWayBillNo),
                        new QueryParamML(ParamTypeML.String,  string.Empty),
                        new QueryParamML(ParamTypeML.String,  string.Empty),
                        new QueryParamML(ParamTypeML.Date,  LANRERIAConvert.DBMinimumDate),
                        new QueryParamML(ParamTypeML.DateTime,  TimeOfInvoice),
                        new QueryParamML(ParamTypeML.DateTime,  TimeOfRemoval),

                        new QueryParamML(ParamTypeML.String,  Info.TransporterRecpNo),
                        new QueryParamML(ParamTypeML.Date,  LANRERIAConvert.ToDateTimeFromString(Info.TransporterRecpDate)),
                        new QueryParamML(ParamTypeML.Guid,  Info.TransporterID),
                        new QueryParamML(ParamTypeML.String,  Info.Vehicle),
                        new QueryParamML(ParamTypeML.String,  Info.DocumentThrough,30),
                        new QueryParamML(ParamTypeML.String,  Info.Destination,30),

                        new QueryParamML(ParamTypeML.Guid,  Info.DocLedgerAttributes == null ? string.Empty :
                            LANRERIAIntUtility.LANRERIAConvert.ToString(Info.DocLedgerAttributes.Attribute1.id)),
                        new QueryParamML(ParamTypeML.Guid,  Info.DocLedgerAttributes == null ? string.Empty :
                            LANRERIAIntUtility.LANRERIAConvert.ToString(Info.DocLedgerAttributes.Attribute2.id)),
                        new QueryParamML(ParamTypeML.Guid,  Info.DocLedgerAttributes == null ? string.Empty :
                            LANRERIAIntUtility.LANRERIAConvert.ToString(Info.DocLedgerAttributes.Attribute3.id)),
                        new QueryParamML(ParamTypeML.Guid,  Info.DocLedgerAttributes == null ? string.Empty :
                            LANRERIAIntUtility.LANRERIAConvert.ToString(Info.DocLedgerAttributes.Attribute4.id)),
                        new QueryParamML(ParamTypeML.Guid,  Info.DocLedgerAttributes == null ? string.Empty :
                            LANRERIAIntUtility.LANRERIAConvert.ToString(Info.DocLedgerAttributes.Attribute5.id)),
                        new QueryParamML(ParamTypeML.Guid,  Info.DocLedgerAttributes == null ? string.Empty :
                            LANRERIAIntUtility.LANRERIAConvert.ToString(Info.DocLedgerAttributes.Attribute6.id)),
                        new QueryParamML(ParamTypeML.Guid,  Info.DocLedgerAttributes == null ? string.Empty :
                            LANRERIAIntUtility.LANRERIAConvert.ToString(Info.DocLedgerAttributes.Attribute7.id)),
                        new QueryParamML(ParamTypeML.Guid,  Info.DocLedgerAttributes == null ? string.Empty :
                            LANRERIAIntUtility.LANRERIAConvert.ToString(Info.DocLedgerAttributes.Attribute8.id)),
                        new QueryParamML(ParamTypeML.Guid,  Info.DocLedgerAttributes == null ? string.Empty :
                            LANRERIAIntUtility.LANRERIAConvert.ToString(Info.DocLedgerAttributes.Attribute9.id)),
                        new QueryParamML(ParamTypeML.Guid,  Info.DocLedgerAttributes == null ? string.Empty :
                            LANRERIAIntUtility.LANRERIAConvert.ToString(Info.DocLedgerAttributes.Attribute10.id)),
                        
                        new QueryParamML(ParamTypeML.Int,  Info.VType.GetHashCode()),
                        new QueryParamML(ParamTypeML.Double,  Info.ClaimedPercentage),
                        new QueryParamML(ParamTypeML.Double,  Info.AdvancePercentage),
                        new QueryParamML(ParamTypeML.Double,  Info.Retention1Per),
                        new QueryParamML(ParamTypeML.Double,  Info.Retention2Per),
                        new QueryParamML(ParamTypeML.Double,  0),
                        new QueryParamML(ParamTypeML.Double,  0),
                        new QueryParamML(ParamTypeML.Double,  0),
                        new QueryParamML(ParamTypeML.Double,  0),
                        new QueryParamML(ParamTypeML.Double,  0),
                        new QueryParamML(ParamTypeML.Double,  0),
                        new QueryParamML(ParamTypeML.Double,  0),
                        
                        new QueryParamML(ParamTypeML.Guid,  Info.BranchID),
                        new QueryParamML(ParamTypeML.Guid,  Info.DivisionID),
                        new QueryParamML(ParamTypeML.Double,  Info.PromDiscount1Percent),
                        new QueryParamML(ParamTypeML.Double,  Info.CardDiscountPercentage),
                        
                        new QueryParamML(ParamTypeML.Double,  Info.TotalDocQty),
                        new QueryParamML(ParamTypeML.Double,  Info.TotalStkQty),
                        new QueryParamML(ParamTypeML.Double,  Info.TotalGPackQty),
                        new QueryParamML(ParamTypeML.Double,  Info.TotalPackQty),
                        
                        new QueryParamML(ParamTypeML.String,  ""),
                        new QueryParamML(ParamTypeML.Date,  null),
                        new QueryParamML(ParamTypeML.String,  ""),
                        new QueryParamML(ParamTypeML.Date,  null),
                        new QueryParamML(ParamTypeML.String,  ""),
                        new QueryParamML(ParamTypeML.Date,  null),
                        new QueryParamML(ParamTypeML.String,  ""),
                        new QueryParamML(ParamTypeML.Date,  null),
                        new QueryParamML(ParamTypeML.String,  ""),
                        new QueryParamML(ParamTypeML.Date,  null),
                        
                        new QueryParamML(ParamTypeML.String,  Info.AgGENo,50),
                        new QueryParamML(ParamTypeML.Date,  Info.AgGEDate),
                        new QueryParamML(ParamTypeML.String,  Info.AgAlertNo,50),
                        new QueryParamML(ParamTypeML.Date,  Info.AgAlertDate),
                        new QueryParamML(ParamTypeML.Double,  0),
                        new QueryParamML(ParamTypeML.Double,  0),
                        new QueryParamML(ParamTypeML.Double,  0),
                        
                        new QueryParamML(ParamTypeML.Guid,  Info.AgGEID),
                        new QueryParamML(ParamTypeML.Guid,  Info.AgAlertID),
                        new QueryParamML(ParamTypeML.Guid,  Info.AgBillID),
                        new QueryParamML(ParamTypeML.Guid,  Info.DocLedgerAttributes == null ? string.Empty :
                            Info.DocLedgerAttributes.Employee.id),
                        new QueryParamML(ParamTypeML.Double,  0),
                        new QueryParamML(ParamTypeML.Double,  0),
                        
                        new QueryParamML(ParamTypeML.Guid,  string.Empty),
                        new QueryParamML(ParamTypeML.String,  string.Empty),
                        new QueryParamML(ParamTypeML.Date,  LANRERIAConvert.DBMinimumDate),
                        new QueryParamML(ParamTypeML.String,  string.Empty),
                        new QueryParamML(ParamTypeML.Int,  Info.TransportationChargesType.GetHashCode()),
                        new QueryParamML(ParamTypeML.Double,  Info.TransportationAmount),
                        new QueryParamML(ParamTypeML.Guid,  Info.DocumentGateEntryID),
                        new QueryParamML(ParamTypeML.Int,  Info.PostingOption.GetHashCode()),
                        new QueryParamML(ParamTypeML.Guid,  Info.PartyBankID),
                        new QueryParamML(ParamTypeML.String,  Info.DeliveryAddress,200),
                        new QueryParamML(ParamTypeML.Date,  Info.AutoExpiryDate),
                        new QueryParamML(ParamTypeML.Double,  Info.MultiPartPayTerms == null ? 0:Info.MultiPartPayTerms.Advance.CreditDays),
                        new QueryParamML(ParamTypeML.Double,  Info.MultiPartPayTerms == null ? 0:Info.MultiPartPayTerms.Progressive.CreditDays),
                        new QueryParamML(ParamTypeML.Double,  Info.MultiPartPayTerms == null ? 0:Info.MultiPartPayTerms.RetentionPAC.CreditDays),
                        new QueryParamML(ParamTypeML.Double,  Info.MultiPartPayTerms == null ? 0:Info.MultiPartPayTerms.RetentionFAC.CreditDays),
                        new QueryParamML(ParamTypeML.Double,  Info.NoOfBoxes_Packets),
                         new QueryParamML(ParamTypeML.String,  Info.DocumentUDF == null ? string.Empty :
                            Info.DocumentUDF.UDF11),
                        new QueryParamML(ParamTypeML.String,  Info.DocumentUDF == null ? string.Empty :
                            Info.DocumentUDF.UDF12),
                        new QueryParamML(ParamTypeML.String,  Info.DocumentUDF == null ? string.Empty :
                            Info.DocumentUDF.UDF13),
                        new QueryParamML(ParamTypeML.String,  Info.DocumentUDF == null ? string.Empty :
                            Info.DocumentUDF.UDF14),
                        new QueryParamML(ParamTypeML.String,  Info.DocumentUDF == null ? string.Empty :
                            Info.DocumentUDF.UDF15),
                        new QueryParamML(ParamTypeML.String,  Info.DocumentUDF == null ? string.Empty :
                            Info.DocumentUDF.UDF16),
                        new QueryParamML(ParamTypeML.String,  Info.DocumentUDF == null ? string.Empty :
                            Info.DocumentUDF.UDF17),
                        new QueryParamML(ParamTypeML.String,  Info.DocumentUDF == null ? string.Empty :
                            Info.DocumentUDF.UDF18),
                        new QueryParamML(ParamTypeML.String,  Info.DocumentUDF == null ? string.Empty :
                            Info.DocumentUDF.UDF19),
                        new QueryParamML(ParamTypeML.String,  Info.DocumentUDF == null ? string.Empty :
                            Info.DocumentUDF.UDF20),
                        new QueryParamML(ParamTypeML.Guid,  Info.ClassificationID),

                        new QueryParamML(ParamTypeML.Double,  0),
                        new QueryParamML(ParamTypeML.Int,  Info.CreditDaysBasedOn.GetHashCode()), 
                        new QueryParamML(ParamTypeML.String,  Info.DispatchMode),
                        new QueryParamML(ParamTypeML.Guid,  LANRERIAConvert.ToGuid(Info.GuarantorID)),
                        new QueryParamML(ParamTypeML.Date,  vDate),
                        new QueryParamML(ParamTypeML.Guid,  Info.ExportLicenseID),
                        new QueryParamML(ParamTypeML.Int,  Info.MultiPartPayTerms == null ? 0:Info.MultiPartPayTerms.RetentionOthers.CreditDays),
                        new QueryParamML(ParamTypeML.Double,  Info.RetentionOtherPer),
                        new QueryParamML(ParamTypeML.Int,  Info.MultiPartPayTerms == null ? 0:Info.MultiPartPayTerms.RetentionPAC.RetDueDays),
                        new QueryParamML(ParamTypeML.Int,  Info.MultiPartPayTerms == null ? 0:Info.MultiPartPayTerms.RetentionFAC.RetDueDays),
                        new QueryParamML(ParamTypeML.Int,  Info.MultiPartPayTerms == null ? 0:Info.MultiPartPayTerms.RetentionOthers.RetDueDays),
                        new QueryParamML(ParamTypeML.Guid,  LANRERIAConvert.ToGuid(Info.LCID)),
                        new QueryParamML(ParamTypeML.Date,  LANRERIAConvert.ToDateTimeFromString(Info.LCDate)),
                        new QueryParamML(ParamTypeML.Guid,  LANRERIAConvert.ToGuid(Info.ContactPersonID)),
                        new QueryParamML(ParamTypeML.Guid,  LANRERIAConvert.ToGuid(Info.PrintFormatID)),
                        new QueryParamML(ParamTypeML.Guid,  LANRERIAConvert.ToGuid(Info.SubGuarantorID)),
                        new QueryParamML(ParamTypeML.Double,  Info.TotalNetWeight),
                        new QueryParamML(ParamTypeML.Double,  Info.FocusLicenseValue),
                        new QueryParamML(ParamTypeML.Guid,      Info.RateListID),
                        new QueryParamML(ParamTypeML.String,  Info.PayTerms),
                        new QueryParamML(ParamTypeML.String,  Info.BillOfEntryNo),
                        new QueryParamML(ParamTypeML.Date,  LANRERIAConvert.ToDateTimeFromString(Info.BillOfEntryDate)),
                        new QueryParamML(ParamTypeML.Double,  Info.BillOfEntryValue),
                        new QueryParamML(ParamTypeML.Guid,  Info.PlaceOfSupply.id),
                        new QueryParamML(ParamTypeML.Double,  Info.CessValue),
                        new QueryParamML(ParamTypeML.Guid,  Info.TelrerexVehicleEntryID),
                        new QueryParamML(ParamTypeML.Int,  Info.KanTransportationMode.GetHashCode()),
                        new QueryParamML(ParamTypeML.Int,  Info.KanVehicleType.GetHashCode()),
                        new QueryParamML(ParamTypeML.Guid,  Info.KanDestinationID),
                        new QueryParamML(ParamTypeML.Guid,  Info.DiscountCategoryID),
                        new QueryParamML(ParamTypeML.String,  Info.PortOfDischarge),
                        new QueryParamML(ParamTypeML.Date,  Info.EWayBillDate),
                        new QueryParamML(ParamTypeML.Date,  Info.EWayValidUpto),
                        new QueryParamML(ParamTypeML.Date, null),
                        new QueryParamML(ParamTypeML.String,  Info.PortOfLoading),
                        new QueryParamML(ParamTypeML.Guid,  Info.OriginCountryID),
                        new QueryParamML(ParamTypeML.Guid,  Info.DestinationCountryID),
                        new QueryParamML(ParamTypeML.Guid,  Info.ClearingForwardingAgentID),
                        new QueryParamML(ParamTypeML.Int,  Info.INCOTerms.GetHashCode()),
                        new QueryParamML(ParamTypeML.String,  Info.INCOPlace),
                        new QueryParamML(ParamTypeML.String,  Info.PlaceOfSupply.name),
                        new QueryParamML(ParamTypeML.String,  Info.PaymentMode),
                        new QueryParamML(ParamTypeML.Guid,  Info.ShippingAgentID),
                        new QueryParamML(ParamTypeML.Double,  Info.TotalCBM),
                        new QueryParamML(ParamTypeML.Double,  Info.VolumeWeight),
                        new QueryParamML(ParamTypeML.Double,  Info.TotalGrossWt),
                        new QueryParamML(ParamTypeML.String,  Info.Marka),
                        new QueryParamML(ParamTypeML.Int,  Info.CreditDays),
                        new QueryParamML(ParamTypeML.String,  Info.AgDocNo,50),
                        new QueryParamML(ParamTypeML.Date,  Info.AgDocDate),
                        new QueryParamML(ParamTypeML.Guid,  Info.VehicleCategoryID),
                        new QueryParamML(ParamTypeML.Guid,  Info.DeliveryPriorityID),
                        new QueryParamML(ParamTypeML.Guid,  Info.ConsigneeID),
            }));

            // This entry takes only Info.VID as its parameter. It is added before the
            // SaveEtDocumentUDF entry for the same VID, so list order puts the delete ahead of the
            // save. If the two additions were swapped, a caller running the list in order would
            // run the delete after the new UDF values had been written.
            lstSetData.Add(new SetDataInfo(DatabaseType.ForTransaction, LANRERIASetQuerySubType.DeleteEtDocumentUDF,
            new QueryParamML[]
            {
                        new QueryParamML(ParamTypeML.Guid,        Info.VID),
            }));

            // Carries the same UDF and ledger-attribute values as the extension entry, prefixed by
            // VID, the Int from VType.GetHashCode(), BranchID and DivisionID. The order is
            // different from the first array. All twenty document UDFs are contiguous here, and
            // Employee.id comes before Attribute1 to Attribute10 rather than after them. Each
            // array must therefore stay aligned with its own query and cannot be copied from the
            // other. The null fallbacks match the first entry, so a null DocumentUDF gives twenty
            // empty strings here as well.
            lstSetData.Add(new SetDataInfo(DatabaseType.ForTransaction, LANRERIASetQuerySubType.SaveEtDocumentUDF,
            new QueryParamML[]
            {
                        new QueryParamML(ParamTypeML.Guid,        Info.VID),
                        new QueryParamML(ParamTypeML.Int,         Info.VType.GetHashCode()),
                        new QueryParamML(ParamTypeML.Guid,        Info.BranchID),
                        new QueryParamML(ParamTypeML.Guid,        Info.DivisionID),
                        new QueryParamML(ParamTypeML.String,      Info.DocumentUDF == null ? string.Empty :
                        Info.DocumentUDF.UDF1),
                        new QueryParamML(ParamTypeML.String,      Info.DocumentUDF == null ? string.Empty :
                        Info.DocumentUDF.UDF2),
                        new QueryParamML(ParamTypeML.String,      Info.DocumentUDF == null ? string.Empty :
                        Info.DocumentUDF.UDF3),
                        new QueryParamML(ParamTypeML.String,      Info.DocumentUDF == null ? string.Empty :
                        Info.DocumentUDF.UDF4),
                        new QueryParamML(ParamTypeML.String,      Info.DocumentUDF == null ? string.Empty :
                        Info.DocumentUDF.UDF5),
                        new QueryParamML(ParamTypeML.String,      Info.DocumentUDF == null ? string.Empty :
                        Info.DocumentUDF.UDF6),
                        new QueryParamML(ParamTypeML.String,      Info.DocumentUDF == null ? string.Empty :
                        Info.DocumentUDF.UDF7),
                        new QueryParamML(ParamTypeML.String,      Info.DocumentUDF == null ? string.Empty :
                        Info.DocumentUDF.UDF8),
                        new QueryParamML(ParamTypeML.String,      Info.DocumentUDF == null ? string.Empty :
                        Info.DocumentUDF.UDF9),
                        new QueryParamML(ParamTypeML.String,      Info.DocumentUDF == null ? string.Empty :
                        Info.DocumentUDF.UDF10),
                        new QueryParamML(ParamTypeML.String,      Info.DocumentUDF == null ? string.Empty :
                        Info.DocumentUDF.UDF11),
                        new QueryParamML(ParamTypeML.String,      Info.DocumentUDF == null ? string.Empty :
                        Info.DocumentUDF.UDF12),
                        new QueryParamML(ParamTypeML.String,      Info.DocumentUDF == null ? string.Empty :
                        Info.DocumentUDF.UDF13),
                        new QueryParamML(ParamTypeML.String,      Info.DocumentUDF == null ? string.Empty :
                        Info.DocumentUDF.UDF14),
                        new QueryParamML(ParamTypeML.String,      Info.DocumentUDF == null ? string.Empty :
                        Info.DocumentUDF.UDF15),
                        new QueryParamML(ParamTypeML.String,      Info.DocumentUDF == null ? string.Empty :
                        Info.DocumentUDF.UDF16),
                        new QueryParamML(ParamTypeML.String,      Info.DocumentUDF == null ? string.Empty :
                        Info.DocumentUDF.UDF17),
                        new QueryParamML(ParamTypeML.String,      Info.DocumentUDF == null ? string.Empty :
                        Info.DocumentUDF.UDF18),
                        new QueryParamML(ParamTypeML.String,      Info.DocumentUDF == null ? string.Empty :
                        Info.DocumentUDF.UDF19),
                        new QueryParamML(ParamTypeML.String,      Info.DocumentUDF == null ? string.Empty :
                        Info.DocumentUDF.UDF20),
                        new QueryParamML(ParamTypeML.String,      Info.PartyUDF == null ? string.Empty :
                        Info.PartyUDF.UDF1),
                        new QueryParamML(ParamTypeML.String,      Info.PartyUDF == null ? string.Empty :
                        Info.PartyUDF.UDF2),
                        new QueryParamML(ParamTypeML.String,      Info.PartyUDF == null ? string.Empty :
                        Info.PartyUDF.UDF3),
                        new QueryParamML(ParamTypeML.String,      Info.PartyUDF == null ? string.Empty :
                        Info.PartyUDF.UDF4),
                        new QueryParamML(ParamTypeML.String,      Info.PartyUDF == null ? string.Empty :
                        Info.PartyUDF.UDF5),
                        new QueryParamML(ParamTypeML.String,      Info.PartyUDF == null ? string.Empty :
                        Info.PartyUDF.UDF6),
                        new QueryParamML(ParamTypeML.String,      Info.PartyUDF == null ? string.Empty :
                        Info.PartyUDF.UDF7),
                        new QueryParamML(ParamTypeML.String,      Info.PartyUDF == null ? string.Empty :
                        Info.PartyUDF.UDF8),
                        new QueryParamML(ParamTypeML.String,      Info.PartyUDF == null ? string.Empty :
                        Info.PartyUDF.UDF9),
                        new QueryParamML(ParamTypeML.String,      Info.PartyUDF == null ? string.Empty :
                        Info.PartyUDF.UDF10),
                        new QueryParamML(ParamTypeML.Guid,        Info.DocLedgerAttributes == null ? string.Empty :
                        Info.DocLedgerAttributes.Employee.id),
                        new QueryParamML(ParamTypeML.Guid,  Info.DocLedgerAttributes == null ? string.Empty :
                        LANRERIAIntUtility.LANRERIAConvert.ToString(Info.DocLedgerAttributes.Attribute1.id)),
                        new QueryParamML(ParamTypeML.Guid,  Info.DocLedgerAttributes == null ? string.Empty :
                        LANRERIAIntUtility.LANRERIAConvert.ToString(Info.DocLedgerAttributes.Attribute2.id)),
                        new QueryParamML(ParamTypeML.Guid,  Info.DocLedgerAttributes == null ? string.Empty :
                        LANRERIAIntUtility.LANRERIAConvert.ToString(Info.DocLedgerAttributes.Attribute3.id)),
                        new QueryParamML(ParamTypeML.Guid,  Info.DocLedgerAttributes == null ? string.Empty :
                        LANRERIAIntUtility.LANRERIAConvert.ToString(Info.DocLedgerAttributes.Attribute4.id)),
                        new QueryParamML(ParamTypeML.Guid,  Info.DocLedgerAttributes == null ? string.Empty :
                        LANRERIAIntUtility.LANRERIAConvert.ToString(Info.DocLedgerAttributes.Attribute5.id)),
                        new QueryParamML(ParamTypeML.Guid,  Info.DocLedgerAttributes == null ? string.Empty :
                        LANRERIAIntUtility.LANRERIAConvert.ToString(Info.DocLedgerAttributes.Attribute6.id)),
                        new QueryParamML(ParamTypeML.Guid,  Info.DocLedgerAttributes == null ? string.Empty :
                        LANRERIAIntUtility.LANRERIAConvert.ToString(Info.DocLedgerAttributes.Attribute7.id)),
                        new QueryParamML(ParamTypeML.Guid,  Info.DocLedgerAttributes == null ? string.Empty :
                        LANRERIAIntUtility.LANRERIAConvert.ToString(Info.DocLedgerAttributes.Attribute8.id)),
                        new QueryParamML(ParamTypeML.Guid,  Info.DocLedgerAttributes == null ? string.Empty :
                        LANRERIAIntUtility.LANRERIAConvert.ToString(Info.DocLedgerAttributes.Attribute9.id)),
                        new QueryParamML(ParamTypeML.Guid,  Info.DocLedgerAttributes == null ? string.Empty :
                        LANRERIAIntUtility.LANRERIAConvert.ToString(Info.DocLedgerAttributes.Attribute10.id)),
            }));

            // The tests short-circuit from left to right. The PartyEndUserDetail null check comes
            // first, so GetDocumentSetup is called, and strErrorInfo possibly written, only when
            // detail is present. The setup for Info.VType must report Yes for
            // InputEndUserDetailForMarketPlaceBilling. After that, either a non-blank Name or a
            // State.id that passes IsValidGUID is enough. For example, a Name of spaces with an
            // invalid state queues nothing, while a blank Name with a valid state still queues the
            // entry. State is dereferenced here only when Name is blank.
            if (Info.PartyEndUserDetail != null
                && LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, Info.VType, out strErrorInfo).InputEndUserDetailForMarketPlaceBilling == LANRERIAYesNo.Yes
                && (!string.IsNullOrWhiteSpace(Info.PartyEndUserDetail.Name)
                        || LANRERIAValidateData.IsValidGUID(Info.PartyEndUserDetail.State.id)
                    )
                )
            {
                // Ten positional parameters, keyed by the same VID as the entries above. Inside
                // this block State.id is read unconditionally, so State must be non-null whenever
                // the condition passes, even in the case where a non-blank Name satisfied it. Name
                // and the address fields are passed exactly as received. A whitespace-only Name
                // can therefore reach this entry when the state test is what let the condition
                // pass.
                lstSetData.Add(new SetDataInfo(DatabaseType.ForTransaction, LANRERIASetQuerySubType.SaveEtOnlineCustomerInfo,
                new QueryParamML[]
                {
                        new QueryParamML(ParamTypeML.Guid,       (Info.VID)),
                        new QueryParamML(ParamTypeML.String,     Info.PartyEndUserDetail.Name),
                        new QueryParamML(ParamTypeML.String,     Info.PartyEndUserDetail.Address1),
                        new QueryParamML(ParamTypeML.String,     Info.PartyEndUserDetail.Address2),
                        new QueryParamML(ParamTypeML.String,     Info.PartyEndUserDetail.Address3),
                        new QueryParamML(ParamTypeML.String,     Info.PartyEndUserDetail.City),
                        new QueryParamML(ParamTypeML.Guid,      (Info.PartyEndUserDetail.State.id)),
                        new QueryParamML(ParamTypeML.String,     Info.PartyEndUserDetail.PIN),
                        new QueryParamML(ParamTypeML.String,     Info.PartyEndUserDetail.Phone),
                        new QueryParamML(ParamTypeML.String,     Info.PartyEndUserDetail.Email),
                }));
            }
        }
    }
}
