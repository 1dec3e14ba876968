/*
 * Builds one branch issue request voucher as an ordered list of database commands and hands that
 * list to the shared voucher save. It first resolves the company setup and the receiving branch's
 * warehouse, then, outside posting mode, validates the document and assigns its voucher number.
 * Next it sets the authorization requirements and runs shared helpers that enrich the detail rows.
 * It then queues the header, tender, extension, transportation, per-line detail, multi-detail and
 * optional advance outstanding commands into one list that every helper appends to, and adds the
 * financial posting entries. With GetFinancePosting set, it returns the posting result instead of
 * calling SaveVoucher.
 */
using LANRERIAIntUtility;
using System;
using System.Collections.Generic;
using System.Transactions;

namespace SyreZa
{
    internal static partial class FWDataFunctions
    {
        #region BranchIssueRequest
        /// <summary>
        /// Returns a LANRERIAServiceRetObject whose ReturnCode is Success only when both the
        /// financial posting and the final save succeed. The method changes info in place: Party,
        /// SubParty, CommonInfo fields and the Detail rows. Callers see those changes even when it
        /// returns early with an error.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_BranchIssueRequest(APIExtendedData apiData, LANRERIAWebBranchIssueRequestInfo info, bool GetFinancePosting = false)
        {
            // Only info itself is checked here. A null nested member such as ToBranch, CommonInfo
            // or BillingInfo throws on first use, and the catch at the end turns that into a
            // NoRecords_AffectedInDB result carrying the exception message.
            if (info == null)
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");
            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.NoRecords_AffectedInDB, "Error");
            // Every write for this voucher is collected in this list, and the helpers below
            // receive the same list and append to it. Entries keep the order in which they are
            // added, so the edit-mode deletes come before the header, the header before the detail
            // rows, and the posting entries last.
            List<SetDataInfo> lstQuery = new List<SetDataInfo>();
            string errorMsg = string.Empty;

            try
            {
                FCANCompanyDivisionSetup companyDivSetupInfo = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out errorMsg);
                if (!string.IsNullOrWhiteSpace(errorMsg))
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.NoRecords_AffectedInDB, errorMsg);

                // Errors from the company division setup, the authorization setup and the multi-detail
                // helper stop the save. The errorMsg values set by this lookup and by the other
                // helpers are overwritten by the next call and never checked.
                LANRERIAWebBranchWarehouseMasterInfo warehouse = LANRERIAWebServiceStaticData.GetBranchWarehouseMasterInfo(apiData, info.ToBranch.id, out errorMsg);
                // When the destination branch has a warehouse record, its posting party and
                // sub-party replace whatever party the caller sent. The header row, the cost-rate
                // lookup and the advance outstanding row all read info.Party and info.SubParty
                // afterwards, so they use the warehouse's posting party. When no warehouse is
                // found, the caller's party stays.
                if (warehouse != null)
                {
                    info.Party.id = warehouse.PostingParty.id;
                    info.SubParty.id = warehouse.PostingSubParty.id;
                }

                // Validation and numbering run only in normal save mode. With GetFinancePosting
                // true, the method goes straight to building the authorization, detail and posting
                // commands and returns at the posting step, before SaveVoucher is reached.
                if (!GetFinancePosting)
                {
                    ret = LANRERIAWebDocumentValidation.ValidateBranchIssueRequest(apiData, info);
                    if (ret.ReturnCode != LANRERIAServiceError.Success)
                        return ret;

                    // VNo is passed into the numbering call, and its Prefix,
                    // DirectAlphaNumericNumber, Suffix and CombineVoucherNumber are read later by
                    // the header and advance rows. This call therefore has to stay ahead of the
                    // query building. A non-success code stops the save before anything is queued.
                    ret = LANRERIAWebVoucherNumberingSystem.SetVoucherNumber(apiData, info.InputFor_GetVoucherNumber(), info.CommonInfo.VNo);
                    if (ret.ReturnCode != LANRERIAServiceError.Success)
                        return ret;
                }
                // The same voucherAuth instance is filled here and passed again to SaveVoucher at
                // the end, so the requirement and exception settings made by the next call travel
                // with the save.
                LANRERIAWebVoucherAuthorizationInfo voucherAuth = info.InputFor_VoucherAuthorizationInfo();
                LANRERIAWebAuthorization.SetVoucherAuthRequirementAndException(apiData, voucherAuth, info.CommonInfo, info.InputFor_GetVoucherException(), out errorMsg);
                if (!string.IsNullOrWhiteSpace(errorMsg))
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, errorMsg);

                // The debit/credit direction comes from the voucher type alone. It has to be set
                // before the advance outstanding row, which stores it as an integer.
                info.CommonInfo.VoucherProcessVariables.VoucherDebitCredit = LANRERIAConvert.GetPartyDebitCreditForInventoryVouchers(info.CommonInfo.VType);

                // The JSON snapshot is taken at this point: after the warehouse party substitution
                // and voucher numbering, but before the helpers below and
                // SetDefaultValuesAndCleanData change the detail rows. Moving this line changes
                // what the stored display copy contains.
                info.CommonInfo.DisplayJSON = LANRERIAConvert.ClassToJson(info);
                LANRERIAWebGenericUtility.SetThisDocAsSDAttributeInDetail(apiData, info.CommonInfo.VType, info.CommonInfo.ID, info.Detail, out errorMsg);
                // IGSTCase is passed by reference, so the value the GST helper decides is written
                // straight back into CommonInfo.VoucherProcessVariables. Any later step that reads
                // those variables sees it.
                LANRERIAWebGenericUtility.UpdateTaxInfoAsPerGST(apiData, info.InputFor_UpdateTaxInfoAsPerGST(), info.Detail, ref info.CommonInfo.VoucherProcessVariables.IGSTCase, out errorMsg);
                // Header-level bill components in BillingInfo are spread over the detail rows
                // using the document posting ledgers. The currency id goes in as a Guid, together
                // with the conversion rate.
                LANRERIAWebGenericUtility.DistributeBillWiseComponent(apiData, info.CommonInfo.VType, info.Detail, info.DocumentPostingGL, info.BillingInfo, null, LANRERIAConvert.ToGuid(info.Currency.id), info.ConvRate, 0, out errorMsg);
                // The cost-rate lookup is keyed by division, branch, godown, party (the warehouse
                // posting party when one was found), the voucher date parsed from its string form,
                // and the voucher id.
                LANRERIAWebGenericUtility.SetEffectiveRate_ItemCostPrice(apiData, info.CommonInfo.VType,
                    LANRERIAConvert.ToGuid(info.CommonInfo.Division.id),
                    LANRERIAConvert.ToGuid(info.CommonInfo.Branch.id),
                    LANRERIAConvert.ToGuid(info.Godown.id),
                    LANRERIAConvert.ToGuid(info.Party.id),
                    LANRERIAConvert.ToDateTimeFromString(info.CommonInfo.VDate),
                    LANRERIAConvert.ToGuid(info.CommonInfo.ID),
                    info.Detail, info.ConvRate, LANRERIAConvert.ToGuid(info.Currency.id), 0, default(LANRERIAMenuMaster), out errorMsg);

                // In edit mode, the existing secondary rows for this voucher id and type are
                // deleted first so the header save below replaces them. New vouchers skip both
                // deletes.
                if (!info.CommonInfo.NewMode)
                    lstQuery.Add(new SetDataInfo(DatabaseType.MainDatabase, FCADBQueries.LANRERIASetQuerySubType.DeleteEtOrderSecondary, new QueryParamML[]{ 
                            new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID), 
                            new QueryParamML(ParamTypeML.Int, (int)info.CommonInfo.VType)}));
                // Detail rows the user removed are deleted only when DetailDeleteIDs has text.
                // GetDeleteIDs passes them as one Text parameter scoped by voucher type.
                if (!info.CommonInfo.NewMode)
                    if (!string.IsNullOrWhiteSpace(info.CommonInfo.DetailDeleteIDs))
                        lstQuery.Add(new SetDataInfo(DatabaseType.MainDatabase, FCADBQueries.LANRERIASetQuerySubType.DeleteEtOrderDetail, new QueryParamML[]{ 
                                new QueryParamML(ParamTypeML.Text, info.CommonInfo.GetDeleteIDs()), 
                                new QueryParamML(ParamTypeML.Int, (int)info.CommonInfo.VType)}));

                // Parameters are positional and must stay in the order the SaveEtOrderFile query
                // expects, including the fixed zero, empty and null placeholders. Most amounts
                // pass through ToBaseCurrency with ConvRate. BillAmount is also stored unconverted
                // next to the currency id and ConvRate, so both the base-currency and
                // document-currency totals are kept.
                lstQuery.Add(new SetDataInfo(DatabaseType.MainDatabase, FCADBQueries.LANRERIASetQuerySubType.SaveEtOrderFile, new QueryParamML[]{
                        new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID), 
                        new QueryParamML(ParamTypeML.Guid, info.Party.id), 
                        new QueryParamML(ParamTypeML.Guid, info.SubParty.id), 
                        new QueryParamML(ParamTypeML.Guid, info.CommonInfo.Branch.id), 
                        new QueryParamML(ParamTypeML.Guid, info.CommonInfo.Division.id), 
                        new QueryParamML(ParamTypeML.String, info.CommonInfo.VNo.Prefix), 
                        new QueryParamML(ParamTypeML.Int, info.CommonInfo.VNo.DirectAlphaNumericNumber), 
                        new QueryParamML(ParamTypeML.Double, 0), 
                        new QueryParamML(ParamTypeML.String, info.CommonInfo.VNo.Suffix), 
                        new QueryParamML(ParamTypeML.Date, info.CommonInfo.VDate), 
                        new QueryParamML(ParamTypeML.String, info.CommonInfo.ReferenceNo), 
                        new QueryParamML(ParamTypeML.Date, info.CommonInfo.ReferenceDate), 
                        new QueryParamML(ParamTypeML.Int, (int)info.CommonInfo.VType), 
                        new QueryParamML(ParamTypeML.Guid, info.PartyInfo.Salesman.id), 
                        new QueryParamML(ParamTypeML.Guid, info.PartyInfo.Agent.id), 
                        new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToBaseCurrency(info.BillingInfo.SaleValue, info.ConvRate)), 
                        new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToBaseCurrency(info.BillingInfo.Taxable, info.ConvRate)), 
                        new QueryParamML(ParamTypeML.Guid, info.BillingInfo.TaxCode.id), 
                        new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToBaseCurrency(info.BillingInfo.TaxAmount, info.ConvRate)), 
                        new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToBaseCurrency(0, info.ConvRate)), 
                        new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToBaseCurrency(info.BillingInfo.Discount1Value, info.ConvRate)), 
                        new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToBaseCurrency(info.BillingInfo.Discount2Value, info.ConvRate)), 
                        new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToBaseCurrency(info.BillingInfo.Misc1Value, info.ConvRate)), 
                        new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToBaseCurrency(info.BillingInfo.Misc2Value, info.ConvRate)), 
                        new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToBaseCurrency(info.BillingInfo.Misc3Value, info.ConvRate)), 
                        new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToBaseCurrency(info.BillingInfo.Misc4Value, info.ConvRate)), 
                        new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToBaseCurrency(info.BillingInfo.Misc5Value, info.ConvRate)), 
                        new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToBaseCurrency(info.BillingInfo.Misc6Value, info.ConvRate)), 
                        new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToBaseCurrency(info.BillingInfo.Misc7Value, info.ConvRate)), 
                        new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToBaseCurrency(info.BillingInfo.Misc8Value, info.ConvRate)), 
                        new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToBaseCurrency(info.BillingInfo.Misc9Value, info.ConvRate)), 
                        new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToBaseCurrency(info.BillingInfo.Misc10Value, info.ConvRate)), 
                        new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToBaseCurrency(info.BillingInfo.AssessibleValue, info.ConvRate)), 
                        new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToBaseCurrency(0, info.ConvRate)), 
                        new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToBaseCurrency(0, info.ConvRate)), 
                        new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToBaseCurrency(0, info.ConvRate)), 
                        new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToBaseCurrency(0, info.ConvRate)), 
                        new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToBaseCurrency(info.BillingInfo.TCSValue, info.ConvRate)), 
                        new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToBaseCurrency(info.BillingInfo.BillAmount, info.ConvRate)), 
                        new QueryParamML(ParamTypeML.Guid, info.Currency.id), 
                        new QueryParamML(ParamTypeML.Double, info.ConvRate), 
                        new QueryParamML(ParamTypeML.Double, info.BillingInfo.BillAmount), 
                        new QueryParamML(ParamTypeML.Double, info.CommonInfo.VoucherProcessVariables.ConsolConvRate), 
                        new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToBaseCurrency(info.BillingInfo.RoundOffValue, info.ConvRate)), 
                        new QueryParamML(ParamTypeML.String, info.CommonInfo.Narration), 
                        new QueryParamML(ParamTypeML.Int, (int)info.CommonInfo.VoucherStatusInfo.DocumentStatus), 
                        new QueryParamML(ParamTypeML.Int, (int)info.CommonInfo.VoucherStatusInfo.ApprovalStatus), 
                        new QueryParamML(ParamTypeML.Guid, info.ToBranch.id), 
                        new QueryParamML(ParamTypeML.String, info.CommonInfo.VNo.CombineVoucherNumber), 
                        new QueryParamML(ParamTypeML.Guid, info.Brand.id), 
                        new QueryParamML(ParamTypeML.Guid, Guid.Empty), 
                        new QueryParamML(ParamTypeML.Double, 0), 
                        new QueryParamML(ParamTypeML.Date, LANRERIAConvert.DBMinimumDate), 
                        new QueryParamML(ParamTypeML.String, string.Empty), 
                        new QueryParamML(ParamTypeML.Double, info.Advance), 
                        new QueryParamML(ParamTypeML.String, ""),
                        new QueryParamML(ParamTypeML.Guid, null), 
                        new QueryParamML(ParamTypeML.Date, null), 
                        new QueryParamML(ParamTypeML.Date, null), 
                        
                        new QueryParamML(ParamTypeML.Double, info.PartyInfo.MultiPartPayTerms.Advance.PayPercentage), 
                        new QueryParamML(ParamTypeML.Double, info.PartyInfo.MultiPartPayTerms.RetentionPAC.PayPercentage), 
                        new QueryParamML(ParamTypeML.Double, info.PartyInfo.MultiPartPayTerms.RetentionFAC.PayPercentage), 
                        new QueryParamML(ParamTypeML.Double, info.PartyInfo.MultiPartPayTerms.Progressive.PayPercentage), 
                        new QueryParamML(ParamTypeML.Double, 0), 
                        new QueryParamML(ParamTypeML.Double, 0), 
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Guid, string.Empty), 
                        new QueryParamML(ParamTypeML.Guid, string.Empty), 
                        new QueryParamML(ParamTypeML.Double, 0), 
                        new QueryParamML(ParamTypeML.Double, 0), 
                        new QueryParamML(ParamTypeML.Guid, string.Empty), 
                        new QueryParamML(ParamTypeML.Date, null), 
                        new QueryParamML(ParamTypeML.Double, 0), 
                        new QueryParamML(ParamTypeML.Double, 0), 
                        new QueryParamML(ParamTypeML.Double, 0), 
                        new QueryParamML(ParamTypeML.Double, 0), 
                        new QueryParamML(ParamTypeML.Guid, info.CommonInfo.Branch.id), 
                        new QueryParamML(ParamTypeML.Guid, null), 
                        new QueryParamML(ParamTypeML.Double, 0), 
                        new QueryParamML(ParamTypeML.Double, 0), 
                        new QueryParamML(ParamTypeML.Double, 0), 
                        
                        new QueryParamML(ParamTypeML.Double, info.PartyInfo.MultiPartPayTerms.RetentionOthers.PayPercentage), 
                        new QueryParamML(ParamTypeML.Guid, null),
                        new QueryParamML(ParamTypeML.Guid, null), 
                        new QueryParamML(ParamTypeML.Guid, null), 
                        new QueryParamML(ParamTypeML.Double, 0), 
                        new QueryParamML(ParamTypeML.Guid, null),
                        new QueryParamML(ParamTypeML.Guid, info.Godown.id),
                        new QueryParamML(ParamTypeML.String, ""),
                        new QueryParamML(ParamTypeML.Double, 0), 
                        new QueryParamML(ParamTypeML.Double, 0), 
                        new QueryParamML(ParamTypeML.Double, 0), 
                        new QueryParamML(ParamTypeML.Double, 0), 
                        new QueryParamML(ParamTypeML.Double, 0), 
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Guid, null),
                        new QueryParamML(ParamTypeML.Double,0)
                    }));

                // The tender, header extension and transportation helpers append after the header
                // entry, so their commands follow the header in the list.
                LANRERIAWebSaveDisplayCommonFunction.SaveTenderDetail(apiData, info.InputFor_SaveTender(), info.TenderDetail, lstQuery, out errorMsg);

                LANRERIAWebSaveDisplayCommonFunction.SaveInDocumentExtin(apiData, info.InputFor_SaveInDocumentExtin(), lstQuery, out errorMsg);
                LANRERIAWebSaveDisplayCommonFunction.SaveTransportation(apiData, info.InputFor_SaveTransportation(), info.Detail, lstQuery, out errorMsg);

                // Every detail row gets this fixed Normal status, whatever DocumentStatus the
                // header carries.
                LANRERIADocumentStatus documentStatus = LANRERIADocumentStatus.Normal;
                // Each row's sequence number is its zero-based position in info.Detail. Three rows
                // are stored as 0, 1 and 2.
                int i = 0;
                foreach (LANRERIAWebDocItemDetail row in info.Detail)
                {
                    // Each row is cleaned before its values are read. Its godown is then forced to
                    // the header godown, so all lines share one godown whatever the client sent.
                    row.SetDefaultValuesAndCleanData();
                    row.Godown.id = info.Godown.id;
                    // The detail parameters are positional, like the header's. Division comes from
                    // apiData.division_id rather than from info. Each row's TCS share is TCSValue
                    // × row.Amount ÷ SaleValue, converted to base currency. For example, TCSValue
                    // 10 with SaleValue 1000 gives a row with Amount 250 a share of 2.5 before
                    // conversion. When SaleValue is 0, the share is 0 and no division happens.
                    lstQuery.Add(new SetDataInfo(DatabaseType.MainDatabase, FCADBQueries.LANRERIASetQuerySubType.SaveEtOrderFileDetail, new QueryParamML[]{
                        new QueryParamML(ParamTypeML.Guid, row.ID), 
                        new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID), 
                        new QueryParamML(ParamTypeML.Guid, apiData.division_id), 
                        new QueryParamML(ParamTypeML.Guid, info.CommonInfo.Branch.id), 
                        new QueryParamML(ParamTypeML.Int, i), 
                        new QueryParamML(ParamTypeML.Guid, row.Item.id), 
                        new QueryParamML(ParamTypeML.Guid, row.SubItem.id), 
                        new QueryParamML(ParamTypeML.Guid, row.UPC.id), 
                        new QueryParamML(ParamTypeML.Double, row.DocQty), 
                        new QueryParamML(ParamTypeML.Double, row.StkQty), 
                        new QueryParamML(ParamTypeML.Double, row.GPackQty), 
                        new QueryParamML(ParamTypeML.Double, row.PackQty), 
                        new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToBaseCurrency(row.Rate, info.ConvRate)), 
                        new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToBaseCurrency(row.Amount, info.ConvRate)), 
                        new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToBaseCurrency(row.BillingInfo.Taxable, info.ConvRate)), 
                        new QueryParamML(ParamTypeML.Guid, row.BillingInfo.TaxCode.id), 
                        new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToBaseCurrency(row.BillingInfo.TaxAmount, info.ConvRate)), 
                        new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToBaseCurrency(0, info.ConvRate)), 
                        new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToBaseCurrency(row.BillingInfo.Discount1Value, info.ConvRate)), 
                        new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToBaseCurrency(row.BillingInfo.Discount2Value, info.ConvRate)), 
                        new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToBaseCurrency(row.BillingInfo.Misc1Value, info.ConvRate)), 
                        new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToBaseCurrency(row.BillingInfo.Misc2Value, info.ConvRate)), 
                        new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToBaseCurrency(row.BillingInfo.Misc3Value, info.ConvRate)), 
                        new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToBaseCurrency(row.BillingInfo.Misc4Value, info.ConvRate)), 
                        new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToBaseCurrency(row.BillingInfo.Misc5Value, info.ConvRate)), 
                        new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToBaseCurrency(row.BillingInfo.Misc6Value, info.ConvRate)), 
                        new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToBaseCurrency(row.BillingInfo.Misc7Value, info.ConvRate)), 
                        new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToBaseCurrency(row.BillingInfo.Misc8Value, info.ConvRate)), 
                        new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToBaseCurrency(row.BillingInfo.Misc9Value, info.ConvRate)), 
                        new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToBaseCurrency(row.BillingInfo.Misc10Value, info.ConvRate)), 
                        new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToBaseCurrency(0, info.ConvRate)), 
                        new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToBaseCurrency(0, info.ConvRate)), 
                        new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToBaseCurrency(0, info.ConvRate)), 
                        new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToBaseCurrency(0, info.ConvRate)), 
                        new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToBaseCurrency(0, info.ConvRate)), 
                        new QueryParamML(ParamTypeML.Double, (LANRERIAConvert.ToDouble(info.BillingInfo.SaleValue) != 0) ? LANRERIAConvert.ToBaseCurrency(
                        ((LANRERIAConvert.ToDouble(info.BillingInfo.TCSValue) * row.Amount) / LANRERIAConvert.ToDouble(info.BillingInfo.SaleValue)), info.ConvRate) : 0), 
                        new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToBaseCurrency(row.MRP, info.ConvRate)), 
                        new QueryParamML(ParamTypeML.Int, (int)documentStatus), 
                        new QueryParamML(ParamTypeML.Int, (int)info.CommonInfo.VType), 
                        new QueryParamML(ParamTypeML.Guid, row.DocUnit.id), 
                        new QueryParamML(ParamTypeML.Double, 0), 
                        new QueryParamML(ParamTypeML.Double, row.BillingInfo.AssessibleValue), 
                        new QueryParamML(ParamTypeML.Date, LANRERIAConvert.DBMinimumDate), 
                        new QueryParamML(ParamTypeML.Date, LANRERIAConvert.DBMinimumDate), 
                        new QueryParamML(ParamTypeML.Guid,string.Empty), 
                        new QueryParamML(ParamTypeML.String,string.Empty), 
                        new QueryParamML(ParamTypeML.String,string.Empty), 
                        new QueryParamML(ParamTypeML.Guid, row.ItemDetailCustomFields.CostSheet.id), 
                        new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToBaseCurrency(0, info.ConvRate)), 
                        new QueryParamML(ParamTypeML.Double,LANRERIAConvert.ToBaseCurrency(0, info.ConvRate)), 
                        new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToBaseCurrency(0, info.ConvRate)), 
                        new QueryParamML(ParamTypeML.Double, row.ExtraTolerencePer),
                        new QueryParamML(ParamTypeML.Guid, Guid.Empty),
                        new QueryParamML(ParamTypeML.Double, row.ItemDetailCustomFields.GarProcessLoss),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.String, string.Empty), 
                        new QueryParamML(ParamTypeML.Date, null), 
                        new QueryParamML(ParamTypeML.Double, row.GrossWt), 
                        new QueryParamML(ParamTypeML.Double, row.TareWt),
                        new QueryParamML(ParamTypeML.Double, row.NetWt), 
                        new QueryParamML(ParamTypeML.Guid, null),
                        new QueryParamML(ParamTypeML.Double, row.ForceCloseQty)
                    }));
                    // The increment sits at the end of the loop body, so the value stored for the
                    // current row is its index before the increment.
                    i++;
                }
                // The detail extension and multi-detail commands are added after all detail rows,
                // so they follow those rows in the list.
                LANRERIAWebSaveDisplayCommonFunction.SaveInDocumentDetailExtin(apiData, info.InputFor_SaveInDocumentDetailExtin(), lstQuery, out errorMsg);
                LANRERIAWebSaveDisplayCommonFunction.SaveMultiDetail(apiData, info.InputFor_SaveInMultiDetail(), lstQuery, out errorMsg);
                if (!string.IsNullOrWhiteSpace(errorMsg))
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, errorMsg);

                // An advance outstanding row is queued only when Advance is positive and the
                // default Advance ledger lookup returns an empty ledger id. With a default advance
                // ledger configured, or with Advance at 0, nothing is added here.
                if (info.Advance > 0 && LANRERIAConvert.ToGuid(LANRERIAWebServiceStaticData.GetDefaultAccount(apiData, LANRERIADefaultLedger.Advance, out errorMsg).Ledger.id) == Guid.Empty)
                {
                    // Each save gets a fresh row id from Guid.NewGuid. The amount is stored twice:
                    // converted to base currency, and raw next to the currency id and ConvRate,
                    // with the outstanding type fixed to Advance.
                    lstQuery.Add(new SetDataInfo(DatabaseType.MainDatabase, FCADBQueries.LANRERIASetQuerySubType.SaveEtBillOutstanding, new QueryParamML[]{
                        new QueryParamML(ParamTypeML.Guid, Guid.NewGuid()), 
                        new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID), 
                        new QueryParamML(ParamTypeML.Guid, null), 
                        new QueryParamML(ParamTypeML.String, info.CommonInfo.VNo.CombineVoucherNumber), 
                        new QueryParamML(ParamTypeML.Date, info.CommonInfo.VDate), 
                        new QueryParamML(ParamTypeML.Int, (int)info.CommonInfo.VType), 
                        new QueryParamML(ParamTypeML.Guid, info.CommonInfo.Branch.id), 
                        new QueryParamML(ParamTypeML.Guid, info.CommonInfo.Division.id), 
                        new QueryParamML(ParamTypeML.Guid, info.Party.id), 
                        new QueryParamML(ParamTypeML.Guid, info.SubParty.id), 
                        new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID), 
                        new QueryParamML(ParamTypeML.String, info.CommonInfo.VNo.CombineVoucherNumber), 
                        new QueryParamML(ParamTypeML.Date, info.CommonInfo.VDate), 
                        new QueryParamML(ParamTypeML.Int, (int)info.CommonInfo.VoucherProcessVariables.VoucherDebitCredit), 
                        new QueryParamML(ParamTypeML.Double, LANRERIAConvert.ToBaseCurrency(info.Advance, info.ConvRate)), 
                        new QueryParamML(ParamTypeML.Guid, info.Currency.id), 
                        new QueryParamML(ParamTypeML.Double, info.ConvRate), 
                        new QueryParamML(ParamTypeML.Double, info.Advance), 
                        new QueryParamML(ParamTypeML.Double, info.CommonInfo.VoucherProcessVariables.ConsolConvRate), 
                        new QueryParamML(ParamTypeML.Double, 0), 
                        new QueryParamML(ParamTypeML.Double, 0), 
                        new QueryParamML(ParamTypeML.Double, 0), 
                        new QueryParamML(ParamTypeML.Double, 0), 
                        new QueryParamML(ParamTypeML.Double, 0), 
                        new QueryParamML(ParamTypeML.Double, 0), 
                        new QueryParamML(ParamTypeML.Int, (int)LANRERIABillOutstandingType.Advance), 
                        new QueryParamML(ParamTypeML.Double, 0), 
                        new QueryParamML(ParamTypeML.Int, (int)info.CommonInfo.VoucherProcessVariables.FinancialExcludeStatus), 
                        new QueryParamML(ParamTypeML.String, string.Empty), 
                        new QueryParamML(ParamTypeML.Guid, null)
                    }));
                }
                // The posting step receives the same list and adds its entries after everything
                // else. A failure returns its result. In GetFinancePosting mode its result is
                // returned even on success, and the list is never passed to SaveVoucher.
                ret = LANRERIAWebFinancialPosting.SaveFinancialPosting_BranchIssueRequest(apiData, info, lstQuery);
                if (ret.ReturnCode != LANRERIAServiceError.Success || GetFinancePosting)
                    return ret;

                // SaveVoucher receives the common info, the authorization object filled earlier
                // and the full command list, in the order it was built.
                return LANRERIAWebSaveDisplayCommonFunction.SaveVoucher(apiData, info.CommonInfo, voucherAuth, lstQuery, true);

            }
            catch (Exception ex)
            {
                // Any exception thrown anywhere above, including one from a null nested member of
                // info, comes back as NoRecords_AffectedInDB with the exception message. That is
                // the same code used when the company setup lookup fails.
                return new LANRERIAServiceRetObject(LANRERIAServiceError.NoRecords_AffectedInDB, ex.Message);
            }
        }
        #endregion

    }
}
