/*
 * Saves an order voucher, either new or edited, in a single pass. It validates the input, assigns
 * the voucher number, sets the authorization rules and fills in the detail lines. It then builds
 * an ordered list of SetDataInfo commands against the secondary database and gives the whole list
 * to SaveVoucher at the end. Until that call, every step only appends to `queries`, so any early
 * return leaves the database untouched. The commands are queued in this order: deletes for edits,
 * the header row, the PDC cheque update, tender and extin rows, per-line detail with activity
 * plans and scheduling, then linkage, multi-detail and raw/finish rows. Any exception becomes an
 * Error result that carries the exception message.
 */
using LANRERIAIntUtility;
using static SyreZa.FCADBQueries;
using System;
using System.Collections.Generic;
using System.Data;

namespace SyreZa
{
    internal static partial class FWDataFunctions
    {
        #region Order
        /// <summary>
        /// Returns the result of the first failing check, or the result of SaveVoucher once every
        /// command has been queued.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_Order(APIExtendedData apiData, LANRERIAWebOrderInfo info)
        {
            // A null order is rejected before any setup lookup or validation runs.
            if (info == null)
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");

            // Each checking step below reassigns this, and a step's failure object goes back to
            // the caller unchanged.
            LANRERIAServiceRetObject dt = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            // Commands run in the order they are added here, and only when SaveVoucher executes
            // them together at the end.
            List<SetDataInfo> queries = new List<SetDataInfo>();
            string errMsg = string.Empty;
            try
            {
                // The division setup is read once and used later in the line loop to test the
                // business vertical. A failure shows up only as a non-blank errMsg.
                FCANCompanyDivisionSetup ds = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out errMsg);
                if (!string.IsNullOrWhiteSpace(errMsg))
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, errMsg);

                // Validation comes before numbering and authorization, so a rejected order never
                // reaches the voucher numbering step.
                dt = LANRERIAWebDocumentValidation.ValidateOrder(apiData, info);
                if (dt.ReturnCode != LANRERIAServiceError.Success)
                    return dt;

                // The number is written into info.CommonInfo.VNo. This must happen before the
                // header command is built, because the header reads its Prefix,
                // DirectAlphaNumericNumber, Suffix and CombineVoucherNumber.
                dt = LANRERIAWebVoucherNumberingSystem.SetVoucherNumber(apiData, info.InputFor_GetVoucherNumber(), info.CommonInfo.VNo);
                if (dt.ReturnCode != LANRERIAServiceError.Success)
                    return dt;

                // The same auths object receives the requirement and exception settings here and
                // is passed to SaveVoucher at the end.
                LANRERIAWebVoucherAuthorizationInfo auths = info.InputFor_VoucherAuthorizationInfo();
                LANRERIAWebAuthorization.SetVoucherAuthRequirementAndException(apiData, auths, info.CommonInfo, info.InputFor_GetVoucherException(), out errMsg);
                if (!string.IsNullOrWhiteSpace(errMsg))
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, errMsg);

                // The party debit/credit side depends only on the voucher type.
                info.CommonInfo.VoucherProcessVariables.VoucherDebitCredit = LANRERIAConvert.GetPartyDebitCreditForInventoryVouchers(info.CommonInfo.VType);
                // This JSON snapshot is taken after numbering and authorization but before the
                // detail-line changes below. Later edits to info.Detail, such as cleaning each
                // line and overwriting its godown, are therefore not in DisplayJSON.
                info.CommonInfo.DisplayJSON = LANRERIAConvert.ClassToJson(info);

                // These four calls change info.Detail in place, so the detail rows queued later
                // carry the tax, bill-wise distribution and effective-rate values they set.
                LANRERIAWebGenericUtility.SetThisDocAsSDAttributeInDetail(apiData, info.CommonInfo.VType, info.CommonInfo.ID, info.Detail, out errMsg);
                // IGSTCase is passed by ref, so the GST update writes its decision back into the
                // voucher's process variables.
                LANRERIAWebGenericUtility.UpdateTaxInfoAsPerGST(apiData, info.InputFor_UpdateTaxInfoAsPerGST(), info.Detail, ref info.CommonInfo.VoucherProcessVariables.IGSTCase, out errMsg);
                // Header billing components are spread over the detail lines using the document
                // currency and ConvRate.
                LANRERIAWebGenericUtility.DistributeBillWiseComponent(apiData, info.CommonInfo.VType, info.Detail, info.DocumentPostingGL, info.BillingInfo, null, LANRERIAConvert.ToGuid(info.Currency.id), info.ConvRate, 0.0, out errMsg);
                // Effective rate and cost price depend on division, branch, godown, party, voucher
                // date and currency, so these must already be final on info.
                LANRERIAWebGenericUtility.SetEffectiveRate_ItemCostPrice(apiData, info.CommonInfo.VType, LANRERIAConvert.ToGuid(info.CommonInfo.Division.id), LANRERIAConvert.ToGuid(info.CommonInfo.Branch.id), LANRERIAConvert.ToGuid(info.Godown.id), LANRERIAConvert.ToGuid(info.Party.id), LANRERIAConvert.ToDateTimeFromString(info.CommonInfo.VDate), LANRERIAConvert.ToGuid(info.CommonInfo.ID), info.Detail, info.ConvRate, LANRERIAConvert.ToGuid(info.Currency.id), info.GSTType, info.ParentDocumentOnUI, out errMsg);
                // In edit mode the existing header is removed first, so the insert below can write
                // the same ID again.
                if (!info.CommonInfo.NewMode)
                {
                    // The header delete is keyed by the voucher ID and the voucher type's integer
                    // value.
                    queries.Add(new SetDataInfo(DatabaseType.Secondary, LANRERIASetQuerySubType.DeleteEtOrderSecondary, new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID), new QueryParamML(ParamTypeML.Int32, info.CommonInfo.VType.GetHashCode())));
                    // Detail rows the user removed are listed in DetailDeleteIDs. Lines still
                    // present are written again by the loop below.
                    if (!string.IsNullOrWhiteSpace(info.CommonInfo.DetailDeleteIDs))
                    {
                        // GetDeleteIDs supplies the removed detail IDs as one comma-separated
                        // string parameter.
                        queries.Add(new SetDataInfo(DatabaseType.Secondary, LANRERIASetQuerySubType.DeleteEtOrderDetail, new QueryParamML(ParamTypeML.StringComma, info.CommonInfo.GetDeleteIDs()), new QueryParamML(ParamTypeML.Int32, info.CommonInfo.VType.GetHashCode())));
                        // Only sales orders and work-order sales orders also drop the processing
                        // rows tied to the removed detail IDs.
                        if (info.CommonInfo.VType == LANRERIAMenuMaster.SalesOrder || info.CommonInfo.VType == LANRERIAMenuMaster.WorkOrder_SalesOrder)
                            queries.Add(new SetDataInfo(DatabaseType.Secondary, LANRERIASetQuerySubType.DeleteSalesOrderDetailProcessing, new QueryParamML(ParamTypeML.StringComma, info.CommonInfo.GetDeleteIDs())));
                    }
                }

                // The header parameters form a positional list, so inserting, removing or
                // reordering one shifts every later value. Amounts go through ToBaseCurrency with
                // ConvRate. The currency id, ConvRate itself, the unconverted BillAmount and
                // ConsolConvRate are stored next to them.
                queries.Add(new SetDataInfo(DatabaseType.Secondary, LANRERIASetQuerySubType.SaveEtOrderFile,
                        new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID),
                        new QueryParamML(ParamTypeML.Guid, info.Party.id),
                        new QueryParamML(ParamTypeML.Guid, info.SubParty.id),
                        new QueryParamML(ParamTypeML.Guid, info.CommonInfo.Branch.id),
                        new QueryParamML(ParamTypeML.Guid, info.CommonInfo.Division.id),
                        new QueryParamML(ParamTypeML.String, info.CommonInfo.VNo.Prefix),
                        new QueryParamML(ParamTypeML.String, info.CommonInfo.VNo.DirectAlphaNumericNumber),
                        new QueryParamML(ParamTypeML.Int32, 0),// Always Zero - Hard Coded
                        new QueryParamML(ParamTypeML.String, info.CommonInfo.VNo.Suffix),
                        new QueryParamML(ParamTypeML.FromString, info.CommonInfo.VDate),
                        new QueryParamML(ParamTypeML.String, info.CommonInfo.ReferenceNo),
                        new QueryParamML(ParamTypeML.FromString, info.CommonInfo.ReferenceDate),
                        new QueryParamML(ParamTypeML.Int32, info.CommonInfo.VType.GetHashCode()),
                        new QueryParamML(ParamTypeML.Guid, info.PartyInfo.Salesman.id),
                        new QueryParamML(ParamTypeML.Guid, info.PartyInfo.Agent.id),
                        new QueryParamML(ParamTypeML.Currency, LANRERIAConvert.ToBaseCurrency(info.BillingInfo.SaleValue, info.ConvRate)),
                        new QueryParamML(ParamTypeML.Currency, LANRERIAConvert.ToBaseCurrency(info.BillingInfo.Taxable, info.ConvRate)),
                        new QueryParamML(ParamTypeML.Guid, info.BillingInfo.TaxCode.id),
                        new QueryParamML(ParamTypeML.Currency, LANRERIAConvert.ToBaseCurrency(info.BillingInfo.TaxAmount, info.ConvRate)),
                        new QueryParamML(ParamTypeML.Currency, LANRERIAConvert.ToBaseCurrency(0, info.ConvRate)),// ChargeValue - Not in use
                        new QueryParamML(ParamTypeML.Currency, LANRERIAConvert.ToBaseCurrency(info.BillingInfo.Discount1Value, info.ConvRate)),
                        new QueryParamML(ParamTypeML.Currency, LANRERIAConvert.ToBaseCurrency(info.BillingInfo.Discount2Value, info.ConvRate)),
                        new QueryParamML(ParamTypeML.Currency, LANRERIAConvert.ToBaseCurrency(info.BillingInfo.Misc1Value, info.ConvRate)),
                        new QueryParamML(ParamTypeML.Currency, LANRERIAConvert.ToBaseCurrency(info.BillingInfo.Misc2Value, info.ConvRate)),
                        new QueryParamML(ParamTypeML.Currency, LANRERIAConvert.ToBaseCurrency(info.BillingInfo.Misc3Value, info.ConvRate)),
                        new QueryParamML(ParamTypeML.Currency, LANRERIAConvert.ToBaseCurrency(info.BillingInfo.Misc4Value, info.ConvRate)),
                        new QueryParamML(ParamTypeML.Currency, LANRERIAConvert.ToBaseCurrency(info.BillingInfo.Misc5Value, info.ConvRate)),
                        new QueryParamML(ParamTypeML.Currency, LANRERIAConvert.ToBaseCurrency(info.BillingInfo.Misc6Value, info.ConvRate)),
                        new QueryParamML(ParamTypeML.Currency, LANRERIAConvert.ToBaseCurrency(info.BillingInfo.Misc7Value, info.ConvRate)),
                        new QueryParamML(ParamTypeML.Currency, LANRERIAConvert.ToBaseCurrency(info.BillingInfo.Misc8Value, info.ConvRate)),
                        new QueryParamML(ParamTypeML.Currency, LANRERIAConvert.ToBaseCurrency(info.BillingInfo.Misc9Value, info.ConvRate)),
                        new QueryParamML(ParamTypeML.Currency, LANRERIAConvert.ToBaseCurrency(info.BillingInfo.Misc10Value, info.ConvRate)),
                        new QueryParamML(ParamTypeML.Currency, LANRERIAConvert.ToBaseCurrency(info.BillingInfo.AssessibleValue, info.ConvRate)),
                        new QueryParamML(ParamTypeML.Currency, LANRERIAConvert.ToBaseCurrency(0, info.ConvRate)),// msme1value - Not in use
                        new QueryParamML(ParamTypeML.Currency, LANRERIAConvert.ToBaseCurrency(0, info.ConvRate)),// msme2value - Not in use
                        new QueryParamML(ParamTypeML.Currency, LANRERIAConvert.ToBaseCurrency(0, info.ConvRate)),// msme3value - Not in use
                        new QueryParamML(ParamTypeML.Currency, LANRERIAConvert.ToBaseCurrency(0, info.ConvRate)),// msme4value - Not in use
                        new QueryParamML(ParamTypeML.Currency, LANRERIAConvert.ToBaseCurrency(info.BillingInfo.TCSValue, info.ConvRate)),
                        new QueryParamML(ParamTypeML.Currency, LANRERIAConvert.ToBaseCurrency(info.BillingInfo.BillAmount, info.ConvRate)),
                        new QueryParamML(ParamTypeML.Guid, info.Currency.id),
                        new QueryParamML(ParamTypeML.Currency, info.ConvRate),
                        new QueryParamML(ParamTypeML.Currency, info.BillingInfo.BillAmount),
                        new QueryParamML(ParamTypeML.Currency, info.CommonInfo.VoucherProcessVariables.ConsolConvRate),
                        new QueryParamML(ParamTypeML.Currency, LANRERIAConvert.ToBaseCurrency(info.BillingInfo.RoundOffValue, info.ConvRate)),
                        new QueryParamML(ParamTypeML.String, info.CommonInfo.Narration),
                        new QueryParamML(ParamTypeML.Int32, info.CommonInfo.VoucherStatusInfo.DocumentStatus.GetHashCode()),
                        new QueryParamML(ParamTypeML.Int32, info.CommonInfo.VoucherStatusInfo.ApprovalStatus.GetHashCode()),
                        new QueryParamML(ParamTypeML.Guid, Guid.Empty),
                        new QueryParamML(ParamTypeML.String, info.CommonInfo.VNo.CombineVoucherNumber),
                        new QueryParamML(ParamTypeML.Guid, info.Brand.id),
                        new QueryParamML(ParamTypeML.Guid, Guid.Empty),//Project Setting - Show Order Management
                        new QueryParamML(ParamTypeML.Int32, 0), //Project Setting - Show Order Management
                        new QueryParamML(ParamTypeML.FromString, LANRERIAConvert.DBMinimumDate), //Project Setting - Show Order Management
                        new QueryParamML(ParamTypeML.String, string.Empty),// also used as PhysicalStockOrder [PurcOrd & SaleOrd]
                        new QueryParamML(ParamTypeML.Currency, info.Advance),
                        new QueryParamML(ParamTypeML.String, info.WorkOrderDescription),
                        new QueryParamML(ParamTypeML.Guid, null), //PropertyMaintenance
                        new QueryParamML(ParamTypeML.FromString, null), //AtTime
                        new QueryParamML(ParamTypeML.FromString, null), //ToTime
                        new QueryParamML(ParamTypeML.Currency, info.PartyInfo.MultiPartPayTerms.Advance.PayPercentage),
                        new QueryParamML(ParamTypeML.Currency, info.PartyInfo.MultiPartPayTerms.RetentionPAC.PayPercentage),
                        new QueryParamML(ParamTypeML.Currency, info.PartyInfo.MultiPartPayTerms.RetentionFAC.PayPercentage),
                        new QueryParamML(ParamTypeML.Currency, info.PartyInfo.MultiPartPayTerms.Progressive.PayPercentage),
                        new QueryParamML(ParamTypeML.Currency, 0), //PeriodFrom, For Rental Vertical ==> Contract Management Vertical
                        new QueryParamML(ParamTypeML.Currency, 0), //PeriodTo, For Rental Vertical ==> Contract Management Vertical
                        new QueryParamML(ParamTypeML.Currency, 0), //LeasedArea, For Rental Vertical ==> Contract Management Vertical
                        new QueryParamML(ParamTypeML.Guid, Guid.Empty), //PropertyType, For Rental Vertical ==> Contract Management Vertical
                        new QueryParamML(ParamTypeML.Guid, Guid.Empty), //BlockType, For Rental Vertical ==> Contract Management Vertical
                        new QueryParamML(ParamTypeML.Int32, 0), //BlockNo, For Rental Vertical ==> Contract Management Vertical
                        new QueryParamML(ParamTypeML.Int32, info.DomesticForeign.GetHashCode()), //IsDomesticForeign
                        new QueryParamML(ParamTypeML.Guid, Guid.Empty),//DocReference
                        new QueryParamML(ParamTypeML.FromString, info.PartyInfo.DueDate),
                        new QueryParamML(ParamTypeML.Currency, 0),// ChargeValue2 - Not in Use
                        new QueryParamML(ParamTypeML.Int32, 0), //TolaretContactNo
                        new QueryParamML(ParamTypeML.Int32, info.ScheduleType.GetHashCode()),
                        new QueryParamML(ParamTypeML.Int32, info.OrderStock.GetHashCode()),
                        new QueryParamML(ParamTypeML.Guid, info.ForBranch.id),
                        new QueryParamML(ParamTypeML.Guid, null), //PDC Making Module
                        new QueryParamML(ParamTypeML.Currency, 0), //Ledger Module - Transporter Details In Po.
                        new QueryParamML(ParamTypeML.Currency, 0),
                        new QueryParamML(ParamTypeML.Currency, 0),
                        new QueryParamML(ParamTypeML.Currency, info.PartyInfo.MultiPartPayTerms.RetentionOthers.PayPercentage),
                        new QueryParamML(ParamTypeML.Guid, info.FromGodown.id),//To Resolve "No Rows Effecetd Exception During Saving" at Module ====> Sales Samples Without Gate Pass
                        new QueryParamML(ParamTypeML.Guid, null), //Leadtype
                        new QueryParamML(ParamTypeML.Guid, info.CommonInfo.VType == LANRERIAMenuMaster.SalesOrder ? LANRERIAGuidConstants.DefSalesOrderSampleTypeID : LANRERIAConvert.ToGuid(info.SampleType.id)),
                        new QueryParamML(ParamTypeML.Int32, info.SampleBillable ? 1 : 0),
                        new QueryParamML(ParamTypeML.Guid, null), //OperationByCC - Module Using Cost CenterDetail (For Inter Group Sale Today)
                        new QueryParamML(ParamTypeML.Guid, info.Godown.id), //To resolve "Save As Gatepass Unable Save Godown in Order" .. This field Can be used for storing Godown
                        new QueryParamML(ParamTypeML.String, info.PDCChequeNo), //DesWareHousingTaxAmt as PDCChequeNo
                        new QueryParamML(ParamTypeML.Currency, 0),//FreightCharge
                        new QueryParamML(ParamTypeML.Currency, 0),//NonSchemeDisc
                        new QueryParamML(ParamTypeML.Currency, 0),//BillWiseAdjustableBalance
                        new QueryParamML(ParamTypeML.Currency, 0),//SchemeAmount
                        new QueryParamML(ParamTypeML.Currency, 0),//HandlingCharge
                        new QueryParamML(ParamTypeML.Currency, 0),//ToltalQty
                        new QueryParamML(ParamTypeML.Guid, null),//Payment Module with 'Date As Document Date'
                        new QueryParamML(ParamTypeML.Currency, 0) //ROForcedAmount
                        ));

                // For a sales order with a PDC cheque number, the party's matching EtPDCCheque row
                // takes the order's BillAmount and voucher date. Single quotes in the cheque
                // number are doubled so the value stays inside the SQL string literal. Style 103
                // makes SQL Server read the date as day/month/year.
                if (info.CommonInfo.VType == LANRERIAMenuMaster.SalesOrder && !string.IsNullOrWhiteSpace(info.PDCChequeNo))
                    queries.Add(new SetDataInfo(DatabaseType.Secondary, LANRERIASetQuerySubType.SaveMiscQuery, new QueryParamML(ParamTypeML.Query, $" Update EtPDCCheque Set Amount = {info.BillingInfo.BillAmount}, ChequeDate = Convert(DateTime, '{LANRERIAConvert.ToDateTimeFromString(info.CommonInfo.VDate)}', 103)  Where PartyID = '{LANRERIAConvert.ToGuid(info.Party.id)}' And ChequeNo = '{info.PDCChequeNo.Replace("'", "''")}'")));

                // Tender rows and document extin rows are appended to the same list after the
                // header.
                LANRERIAWebSaveDisplayCommonFunction.SaveTenderDetail(apiData, info.InputFor_SaveTender(), info.TenderDetail, queries, out errMsg);
                LANRERIAWebSaveDisplayCommonFunction.SaveInDocumentExtin(apiData, info.InputFor_SaveInDocumentExtin(), queries, out errMsg);

                // This value never changes in the loop, so every detail row is written with
                // NotApplicable as its process status.
                LANRERIADocumentStatus FullProcessStatus = LANRERIADocumentStatus.NotApplicable;
                // Row gives each line a zero-based position in the order of info.Detail and is
                // stored in the detail row.
                int Row = 0;
                foreach (LANRERIAWebDocItemDetail tmp in info.Detail)
                {
                    // Each line is cleaned first and then given the header godown, replacing
                    // whatever godown the line carried.
                    tmp.SetDefaultValuesAndCleanData();
                    tmp.Godown.id = info.Godown.id;
                    // The TCS column splits the header TCS over the lines in proportion to line
                    // Amount over header SaleValue, and is 0 when SaleValue is 0 to avoid dividing
                    // by zero. Example: TCSValue 10, SaleValue 1000 and line Amount 250 give 10 ×
                    // 250 / 1000 = 2.5 before ToBaseCurrency.
                    queries.Add(new SetDataInfo(DatabaseType.Secondary, LANRERIASetQuerySubType.SaveEtOrderFileDetail,
                            new QueryParamML(ParamTypeML.Guid, tmp.ID),
                            new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID),
                            new QueryParamML(ParamTypeML.Guid, apiData.division_id),
                            new QueryParamML(ParamTypeML.Guid, info.CommonInfo.Branch.id),
                            new QueryParamML(ParamTypeML.Int32, Row), //Ledger Module ==> Transporter Details In Po
                            new QueryParamML(ParamTypeML.Guid, tmp.Item.id),
                            new QueryParamML(ParamTypeML.Guid, tmp.SubItem.id),
                            new QueryParamML(ParamTypeML.Guid, tmp.UPC.id),
                            new QueryParamML(ParamTypeML.Currency, tmp.DocQty),
                            new QueryParamML(ParamTypeML.Currency, tmp.StkQty),
                            new QueryParamML(ParamTypeML.Currency, tmp.GPackQty),
                            new QueryParamML(ParamTypeML.Currency, tmp.PackQty),
                            new QueryParamML(ParamTypeML.Currency, LANRERIAConvert.ToBaseCurrency(tmp.Rate, info.ConvRate)),
                            new QueryParamML(ParamTypeML.Currency, LANRERIAConvert.ToBaseCurrency(tmp.Amount, info.ConvRate)),
                            new QueryParamML(ParamTypeML.Currency, LANRERIAConvert.ToBaseCurrency(tmp.BillingInfo.Taxable, info.ConvRate)),
                            new QueryParamML(ParamTypeML.Guid, tmp.BillingInfo.TaxCode.id),
                            new QueryParamML(ParamTypeML.Currency, LANRERIAConvert.ToBaseCurrency(tmp.BillingInfo.TaxAmount, info.ConvRate)),
                            new QueryParamML(ParamTypeML.Currency, LANRERIAConvert.ToBaseCurrency(0, info.ConvRate)),/*ChargeValue*/
                            new QueryParamML(ParamTypeML.Currency, LANRERIAConvert.ToBaseCurrency(tmp.BillingInfo.Discount1Value, info.ConvRate)),
                            new QueryParamML(ParamTypeML.Currency, LANRERIAConvert.ToBaseCurrency(tmp.BillingInfo.Discount2Value, info.ConvRate)),
                            new QueryParamML(ParamTypeML.Currency, LANRERIAConvert.ToBaseCurrency(tmp.BillingInfo.Misc1Value, info.ConvRate)),
                            new QueryParamML(ParamTypeML.Currency, LANRERIAConvert.ToBaseCurrency(tmp.BillingInfo.Misc2Value, info.ConvRate)),
                            new QueryParamML(ParamTypeML.Currency, LANRERIAConvert.ToBaseCurrency(tmp.BillingInfo.Misc3Value, info.ConvRate)),
                            new QueryParamML(ParamTypeML.Currency, LANRERIAConvert.ToBaseCurrency(tmp.BillingInfo.Misc4Value, info.ConvRate)),
                            new QueryParamML(ParamTypeML.Currency, LANRERIAConvert.ToBaseCurrency(tmp.BillingInfo.Misc5Value, info.ConvRate)),
                            new QueryParamML(ParamTypeML.Currency, LANRERIAConvert.ToBaseCurrency(tmp.BillingInfo.Misc6Value, info.ConvRate)),
                            new QueryParamML(ParamTypeML.Currency, LANRERIAConvert.ToBaseCurrency(tmp.BillingInfo.Misc7Value, info.ConvRate)),
                            new QueryParamML(ParamTypeML.Currency, LANRERIAConvert.ToBaseCurrency(tmp.BillingInfo.Misc8Value, info.ConvRate)),
                            new QueryParamML(ParamTypeML.Currency, LANRERIAConvert.ToBaseCurrency(tmp.BillingInfo.Misc9Value, info.ConvRate)),
                            new QueryParamML(ParamTypeML.Currency, LANRERIAConvert.ToBaseCurrency(tmp.BillingInfo.Misc10Value, info.ConvRate)),
                            new QueryParamML(ParamTypeML.Currency, LANRERIAConvert.ToBaseCurrency(0, info.ConvRate)),
                            new QueryParamML(ParamTypeML.Currency, LANRERIAConvert.ToBaseCurrency(0, info.ConvRate)),//msme1value
                            new QueryParamML(ParamTypeML.Currency, LANRERIAConvert.ToBaseCurrency(0, info.ConvRate)),//msme2value
                            new QueryParamML(ParamTypeML.Currency, LANRERIAConvert.ToBaseCurrency(0, info.ConvRate)),//msme3value
                            new QueryParamML(ParamTypeML.Currency, LANRERIAConvert.ToBaseCurrency(0, info.ConvRate)),//msme4value
                            new QueryParamML(ParamTypeML.Currency, LANRERIAConvert.ToDouble(info.BillingInfo.SaleValue) != 0 ? LANRERIAConvert.ToBaseCurrency((LANRERIAConvert.ToDouble(info.BillingInfo.TCSValue) * tmp.Amount) / LANRERIAConvert.ToDouble(info.BillingInfo.SaleValue), info.ConvRate) : 0),/*TCSValue*/
                            new QueryParamML(ParamTypeML.Currency, LANRERIAConvert.ToBaseCurrency(tmp.MRP, info.ConvRate)),
                            new QueryParamML(ParamTypeML.Int32, FullProcessStatus.GetHashCode()),
                            new QueryParamML(ParamTypeML.Int32, info.CommonInfo.VType.GetHashCode()),
                            new QueryParamML(ParamTypeML.Guid, tmp.DocUnit.id),
                            new QueryParamML(ParamTypeML.Currency, 0),/*OverHeadValueDistributed*/
                            new QueryParamML(ParamTypeML.Currency, tmp.BillingInfo.AssessibleValue),
                            new QueryParamML(ParamTypeML.FromString, LANRERIAConvert.DBMinimumDate),/*ExpiryDate*/
                            new QueryParamML(ParamTypeML.FromString, LANRERIAConvert.DBMinimumDate),/*MarketingDate*/
                            new QueryParamML(ParamTypeML.Guid, string.Empty),
                            new QueryParamML(ParamTypeML.String, string.Empty),
                            new QueryParamML(ParamTypeML.String, string.Empty),
                            new QueryParamML(ParamTypeML.Guid, tmp.ItemDetailCustomFields.CostSheet.id),
                            new QueryParamML(ParamTypeML.Currency, LANRERIAConvert.ToBaseCurrency(0, info.ConvRate)),
                            new QueryParamML(ParamTypeML.Currency, LANRERIAConvert.ToBaseCurrency(0, info.ConvRate)),
                            new QueryParamML(ParamTypeML.Currency, LANRERIAConvert.ToBaseCurrency(0, info.ConvRate)),
                            new QueryParamML(ParamTypeML.Currency, tmp.ExtraTolerencePer),
                            new QueryParamML(ParamTypeML.Guid, Guid.Empty),
                            new QueryParamML(ParamTypeML.Currency, tmp.ItemDetailCustomFields.GarProcessLoss),
                            new QueryParamML(ParamTypeML.Currency, 0),// NoOf Copies - Only for Print Etc
                            new QueryParamML(ParamTypeML.String, string.Empty),//ItemHSNSACCode - Only For Govt Projects Ledger
                            new QueryParamML(ParamTypeML.FromString, null),
                            new QueryParamML(ParamTypeML.Currency, tmp.GrossWt),
                            new QueryParamML(ParamTypeML.Currency, tmp.TareWt),
                            new QueryParamML(ParamTypeML.Currency, tmp.NetWt),
                            new QueryParamML(ParamTypeML.Guid, null),
                            new QueryParamML(ParamTypeML.Currency, tmp.ForceCloseQty)
                            ));

                    // Execution-plan rows are added only for new orders that are sales, work-order
                    // sales or purchase orders, and only in the Gem or Altaza business verticals.
                    if ((ds.General.BusinessVertical == LANRERIABusinessVertical.Gem || ds.General.BusinessVertical == LANRERIABusinessVertical.Altaza) && (info.CommonInfo.VType == LANRERIAMenuMaster.SalesOrder || info.CommonInfo.VType == LANRERIAMenuMaster.WorkOrder_SalesOrder || info.CommonInfo.VType == LANRERIAMenuMaster.PurchaseOrder) && info.CommonInfo.NewMode == true)
                    {
                        // The activity list is fetched again for each line. The extra clause keeps
                        // only activities whose Misc1 converts to a non-zero integer.
                        DataSet lastValueDs = LANRERIAWebDataUtility.GetData(LANRERIAGetQuerySubType.SelectOrderExecutionActivities, apiData.db_name, new object[] { " And Cast(ISNULL(Misc1,'') as int) <> 0 " }, false, out errMsg);
                        // A failed read returns before SaveVoucher runs, so none of the queued
                        // commands are executed.
                        if (!string.IsNullOrWhiteSpace(errMsg))
                            return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, errMsg);

                        // Activities are added only when the query returned usable data. Otherwise
                        // the line gets no plan rows.
                        if (!LANRERIAValidateData.IsNotValidDataSet(lastValueDs))
                        {
                            foreach (DataRow x in lastValueDs.Tables[0].Rows)
                            {
                                // One plan row is made per activity per line, with a fresh ID and
                                // status 0. The planned date is the order date plus the activity's
                                // Days, and the detail text names the same number. For example,
                                // Days 7 gives the order date plus seven days and "After 7 days
                                // From Order ". ActivityValue passes through ToInt32, so only its
                                // integer form is stored.
                                queries.Add(
                                        new SetDataInfo(DatabaseType.Secondary, LANRERIASetQuerySubType.SaveGarEtOrderActivityExecutionPlan,
                                        new QueryParamML(ParamTypeML.Guid, Guid.NewGuid()),// Selected
                                        new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID),// DocID
                                        new QueryParamML(ParamTypeML.Guid, tmp.ID),// DItemID
                                        new QueryParamML(ParamTypeML.Guid, LANRERIAConvert.ToGuid(x["ID"])),// AppActivityID
                                        new QueryParamML(ParamTypeML.Int32, 0), // AppActivityStatus
                                        new QueryParamML(ParamTypeML.FromString, LANRERIAConvert.ToDateTimeFromString(info.CommonInfo.VDate).Date.AddDays(LANRERIAConvert.ToInt32(x["Days"]))),
                                        new QueryParamML(ParamTypeML.FromString, null), // ActDateTime
                                        new QueryParamML(ParamTypeML.String, "After " + LANRERIAConvert.ToInt32(x["Days"]) + " days From Order "), // ActDetail
                                        new QueryParamML(ParamTypeML.Guid, info.CommonInfo.Branch.id),
                                        new QueryParamML(ParamTypeML.FromString, info.CommonInfo.VDate),
                                        new QueryParamML(ParamTypeML.Guid, tmp.Item.id),
                                        new QueryParamML(ParamTypeML.Guid, info.Party.id),
                                        new QueryParamML(ParamTypeML.Currency, LANRERIAConvert.ToInt32(x["ActivityValue"]))
                                        ));
                            }
                        }
                    }
                    // Scheduling rows for this line use its DocQty and the header ScheduleType,
                    // and are queued straight after the line's detail and plan rows.
                    LANRERIAWebSaveDisplayCommonFunction.SaveOrderScheduling(apiData, info.InputFor_SaveOrderScheduling(), tmp.SchedulingDetail, tmp.ID, info.ScheduleType, tmp.DocQty, queries, out errMsg);
                    // The counter moves on only after all of this line's commands have been
                    // queued.
                    Row++;
                }

                // Detail-level extin rows are queued once, after all lines.
                LANRERIAWebSaveDisplayCommonFunction.SaveInDocumentDetailExtin(apiData, info.InputFor_SaveInDocumentDetailExtin(), queries, out errMsg);

                // Linkage, multi-detail and raw/finish rows are queued last, after the lines they
                // may refer to.
                LANRERIAWebSaveDisplayCommonFunction.SaveLinkage(apiData, info.InputFor_SaveInLinkage(), queries, out errMsg, false);
                LANRERIAWebSaveDisplayCommonFunction.SaveMultiDetail(apiData, info.InputFor_SaveInMultiDetail(), queries, out errMsg);
                // A non-blank message from SaveMultiDetail stops the save before SaveVoucher, so
                // nothing queued so far is executed.
                if (!string.IsNullOrWhiteSpace(errMsg))
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, errMsg);
                LANRERIAWebSaveDisplayCommonFunction.SaveRawFinishDetail(apiData, info.InputFor_SaveInRawFinish(), queries, out errMsg);

                // SaveVoucher receives the complete ordered list together with CommonInfo and
                // auths, and its result becomes the method's result.
                dt = LANRERIAWebSaveDisplayCommonFunction.SaveVoucher(apiData, info.CommonInfo, auths, queries, true);
                return dt;
            }
            catch (Exception ex)
            {
                // Exceptions from any step, including null sub-objects such as Party or Currency
                // while building parameters, come back as an Error result with the exception
                // message.
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message);
            }
        }
        #endregion
    }
}
