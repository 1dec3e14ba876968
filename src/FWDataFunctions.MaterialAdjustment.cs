/*
 * Saves two kinds of vouchers, an FPC surrender and a material adjustment, and reads one bank's
 * integration setting. Each save method checks its input, then runs a fixed chain of validation,
 * numbering and authorization calls, and stops at the first step that reports an error, returning
 * that step's result. Both build a list of SetDataInfo entries: deletes, the master row, detail
 * rows and rows added by shared helpers. The whole list goes to SaveVoucher at the end, so no
 * entry is passed on until every earlier step has succeeded. Any exception is turned into an Error
 * result carrying its message.
 */
using LANRERIAIntUtility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Integration;

namespace SyreZa
{
    internal static partial class FWDataFunctions
    {
        /// <summary>
        /// Validates and numbers an FPC surrender, records its authorization needs, stores a JSON
        /// copy of info in CommonInfo.DisplayJSON, then adds one master row built from the header
        /// fields and hands it to SaveVoucher. The JSON is taken after numbering and authorization
        /// have run, so it reflects info as it stands at that point. Enum fields such as VType, the
        /// two status values and FPCLossProfit are passed as ints through GetHashCode.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_FPCSurrender(APIExtendedData apiData, LANRERIAWebFPCSurrenderInfo info)
        {
            // A null info returns InvalidInput before any service call is made.
            if (info == null)
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");

            // Starts as a generic Error, so ret holds OK only when a step sets it.
            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            // Collects the write entries; nothing in it reaches SaveVoucher unless every check
            // before that call has passed.
            List<SetDataInfo> lstData = new List<SetDataInfo>();
            // Shared by the helpers that report failure through an out string; a blank or
            // whitespace value means success.
            string StrgErrorInfo = string.Empty;

            try
            {
                // == == == == == == 1. Server Validation of Document Object == == == == == == 
                ret = LANRERIAWebDocumentValidation.ValidateFPCSurrender(apiData, info);
                // Validation runs first, so a rejected document never gets a voucher number.
                if (ret.ReturnCode != LANRERIAServiceError.OK) return ret;

                // == == == == == == 2. Server Validation of Voucher Number == == == == == == 
                ret = LANRERIAWebVoucherNumberingSystem.SetVoucherNumber(apiData, info.InputFor_GetVoucherNumber(), info.CommonInfo.VNo);
                // Numbering comes before the master row, which reads Prefix,
                // DirectAlphaNumericNumber, Suffix and CombineVoucherNumber from
                // info.CommonInfo.VNo.
                if (ret.ReturnCode != LANRERIAServiceError.OK) return ret;

                // == == == == == == 2.1 Get Company Division Setup == == == == == == 
                FCANCompanyDivisionSetup CompanyDivisionSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out StrgErrorInfo);
                // A non-blank error text from the setup lookup stops the save before authorization
                // is worked out.
                if (!string.IsNullOrWhiteSpace(StrgErrorInfo))
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, StrgErrorInfo);

                // == == == == == == 3. Create / Achieve Authorization Information == == == == == == 
                LANRERIAWebVoucherAuthorizationInfo datVoucherAuthorizationInfo = info.InputFor_VoucherAuthorizationInfo();
                // A non-blank error text from this call stops the save.
                LANRERIAWebAuthorization.SetVoucherAuthRequirementAndException(apiData, datVoucherAuthorizationInfo, info.CommonInfo, info.InputFor_GetVoucherException(), out StrgErrorInfo);
                if (!string.IsNullOrWhiteSpace(StrgErrorInfo))
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, StrgErrorInfo);

                // == == == == == == 4. Processing and Get Setup / Other Document Detail == == == == == == 
                info.CommonInfo.DisplayJSON = LANRERIAConvert.ClassToJson(info);

                // == == == == == == 5. Save Document Master == == == == == == 
                lstData.Add(new SetDataInfo(DatabaseType.ERP, FCADBQueries.LANRERIASetQuerySubType.SaveEtFPCSurrender, new QueryParamML[]{
                    new QueryParamML(ParamTypeML.TypeGuidID, info.CommonInfo.ID),
                    new QueryParamML(ParamTypeML.TypeGuidID, info.CommonInfo.Division.id),
                    new QueryParamML(ParamTypeML.TypeGuidID, info.CommonInfo.Branch.id),
                    new QueryParamML(ParamTypeML.TypeDate, info.CommonInfo.VDate),
                    new QueryParamML(ParamTypeML.TypeString, info.CommonInfo.VNo.Prefix),
                    new QueryParamML(ParamTypeML.TypeAlphaNumeric, info.CommonInfo.VNo.DirectAlphaNumericNumber),
                    new QueryParamML(ParamTypeML.TypeString, info.CommonInfo.VNo.Suffix),
                    new QueryParamML(ParamTypeML.TypeString, info.CommonInfo.VNo.CombineVoucherNumber),
                    new QueryParamML(ParamTypeML.TypeInt, info.CommonInfo.VType.GetHashCode()),
                    new QueryParamML(ParamTypeML.TypeInt, info.CommonInfo.VoucherStatusInfo.DocumentStatus.GetHashCode()),
                    new QueryParamML(ParamTypeML.TypeInt, info.CommonInfo.VoucherStatusInfo.ApprovalStatus.GetHashCode()),
                    new QueryParamML(ParamTypeML.TypeGuidID, info.FPCPurchaseNo.id),
                    new QueryParamML(ParamTypeML.TypeDate, info.SurrenderDate),
                    new QueryParamML(ParamTypeML.TypeDouble, info.SpotRate),
                    new QueryParamML(ParamTypeML.TypeDouble, info.MarginRate),
                    new QueryParamML(ParamTypeML.TypeDouble, info.PremiumRate),
                    new QueryParamML(ParamTypeML.TypeDouble, info.FinalRate),
                    new QueryParamML(ParamTypeML.TypeDouble, info.USDAmount),
                    new QueryParamML(ParamTypeML.TypeDouble, info.INRAmount),
                    new QueryParamML(ParamTypeML.TypeDouble, info.BankCharges),
                    new QueryParamML(ParamTypeML.TypeDouble, info.PaymentReceived),
                    new QueryParamML(ParamTypeML.TypeInt, info.FPCLossProfit.GetHashCode()),
                    new QueryParamML(ParamTypeML.TypeString, info.BankName),
                    new QueryParamML(ParamTypeML.TypeDouble, info.CurrentDollarRate),
                }));

                // == == == == == == 7. Save Voucher == == == == == == 
                ret = LANRERIAWebSaveDisplayCommonFunction.SaveVoucher(apiData, info.CommonInfo, datVoucherAuthorizationInfo, lstData);
                // The result of SaveVoucher is returned as it is, whether OK or not.
                return ret;
            }
            catch (Exception x)
            {
                // Catches any exception thrown by the steps above and reports only its message;
                // the entries collected in lstData are dropped.
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, x.Message);
            }
        }






        /// <summary>
        /// Looks up the integration type and online-payment flag for one bank ledger. A row is
        /// returned only when the ledger's BankOnlinePayment is not NA, with NULL counted as 0, and
        /// an integration config row with Active status exists for it. Because Config.Status is
        /// tested in WHERE, a ledger with no config row gives no result despite the LEFT OUTER
        /// JOIN. Callers tell a failure from an empty result by strErrorInfo: it holds text on a
        /// query error and is blank when nothing matched.
        /// </summary>
        private static DataRow GetIntegrationType(APIExtendedData apiData, Guid BankID, out string strErrorInfo)
        {
            // Cleared first, so a null result with a blank string means no match rather than an
            // error.
            strErrorInfo = string.Empty;
            DataSet ds = GetMiscData("select Config.IntegrationType, ISNULL(L.BankOnlinePayment, 0) as BankOnlinePayment  from MstLedger L  LEFT OUTER JOIN ConIntegrationConfig Config ON Config.BankID = L.ID  where L.ID = '" + BankID + "' And ISNULL(L.BankOnlinePayment, 0) <> " + LANRERIABankOnlinePayment.NA.GetHashCode() + " and Config.Status = '" + FCAICICI_Text.Active.ToString() + "'", apiData.db_name, out strErrorInfo);

            // A query error returns null, with strErrorInfo left as GetMiscData set it.
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
                return null;

            // When the dataset check rejects ds, null is returned with no error text.
            if (LANRERIAValidateData.IsNotValidDataSet(ds))
                return null;
            // Only the first row is returned; any further rows for the same BankID are ignored.
            return ds.Tables[0].Rows[0];
        }




        /// <summary>
        /// Saves a material adjustment in stages. It validates and numbers the voucher, then sets
        /// authorization and processing values on info. It then adds to lstData the delete entries
        /// (on edit), the master row, extended data, detail rows, multi-detail, batch and
        /// detail-extension entries, and the stock and financial postings, before calling
        /// SaveVoucher. When GetFinancePosting is true, validation and numbering are skipped and
        /// the method returns the financial posting result without calling SaveVoucher.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_MaterialAdjustment(APIExtendedData apiData, LANRERIAWebMaterialAdjustmentInfo info, bool GetFinancePosting = false)
        {
            // A null info returns InvalidInput before any other work.
            if (info == null)
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");

            // Starts as a generic Error, so ret holds OK only when a step sets it.
            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            List<SetDataInfo> lstData = new List<SetDataInfo>();
            // Reused for each helper's out error; a blank value means success.
            string StrgErrorInfo = string.Empty;

            try
            {
                // Skipped when GetFinancePosting is true, so that call path neither validates the
                // document nor sets its voucher number.
                if (!GetFinancePosting)
                {
                    // == == == == == == 1. Server Validation of Document Object == == == == == == 
                    ret = LANRERIAWebDocumentValidation.ValidateMaterialAdjustment(apiData, info);
                    // A failed validation returns its own result unchanged.
                    if (ret.ReturnCode != LANRERIAServiceError.OK) return ret;

                    // == == == == == == 2. Server Validation of Voucher Number == == == == == == 
                    ret = LANRERIAWebVoucherNumberingSystem.SetVoucherNumber(apiData, info.InputFor_GetVoucherNumber(), info.CommonInfo.VNo);
                    // Numbering must succeed before the master row reads the VNo parts.
                    if (ret.ReturnCode != LANRERIAServiceError.OK) return ret;
                }

                // == == == == == == 3. Create / Achieve Authorization Information == == == == == == 
                LANRERIAWebVoucherAuthorizationInfo datVoucherAuthorizationInfo = info.InputFor_VoucherAuthorizationInfo();
                // A non-blank error text from this call stops the save. The error text from the
                // processing helpers below is overwritten without being checked.
                LANRERIAWebAuthorization.SetVoucherAuthRequirementAndException(apiData, datVoucherAuthorizationInfo, info.CommonInfo, info.InputFor_GetVoucherException(), out StrgErrorInfo);
                if (!string.IsNullOrWhiteSpace(StrgErrorInfo))
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, StrgErrorInfo);

                // == == == == == == 4. Processing and Get Setup / Other Document Detail == == == == == ==

               
                // == StockUpdate
                info.CommonInfo.VoucherProcessVariables.IsStockUpdate = LANRERIAWebGenericUtility.IsStockUpdate(apiData, info.CommonInfo.VType, out StrgErrorInfo);
                // == VoucherDebitCredit
                info.CommonInfo.VoucherProcessVariables.VoucherDebitCredit = LANRERIAConvert.GetPartyDebitCreditForInventoryVouchers(info.CommonInfo.VType);
                // == Json
                info.CommonInfo.DisplayJSON = LANRERIAConvert.ClassToJson(info);
                // == IsSDCoreDoc
                LANRERIAWebGenericUtility.SetThisDocAsSDAttributeInDetail(apiData, info.CommonInfo.VType, info.CommonInfo.ID, info.Detail, out StrgErrorInfo);
                // == SDCore Bill Wise Component
                LANRERIAWebGenericUtility.DistributeBillWiseComponent(apiData, info.CommonInfo.VType, info.Detail, info.DocumentPostingGL, LANRERIAConvert.ToGuid(info.Currency.id), info.ConvRate, out StrgErrorInfo);

                // == Effective Rate
                LANRERIAWebGenericUtility.SetEffectiveRate_ItemCostPrice(apiData, info.CommonInfo.VType, LANRERIAConvert.ToGuid(info.CommonInfo.Division.id), LANRERIAConvert.ToGuid(info.CommonInfo.Branch.id), LANRERIAConvert.ToGuid(info.Godown.id), LANRERIAConvert.ToGuid(info.Party.id), LANRERIAConvert.ToDateTimeFromString(info.CommonInfo.VDate), LANRERIAConvert.ToGuid(info.CommonInfo.ID), info.Detail, info.ConvRate, LANRERIAConvert.ToGuid(info.Currency.id), out StrgErrorInfo);
                
                 
                // == == == == == == 5. Save Document Detail == == == ==
                // == de allocation
                if (!info.CommonInfo.NewMode)
                {
                    // == delete de allocation
                    lstData.Add(new SetDataInfo(DatabaseType.ERP, FCADBQueries.LANRERIASetQuerySubType.DeleteEtMaterialRecIssueSecondary, new QueryParamML[]{
                        new QueryParamML(ParamTypeML.TypeGuidID, info.CommonInfo.ID),
                        new QueryParamML(ParamTypeML.TypeInt, info.CommonInfo.VType.GetHashCode())
                    }));

                    // On edit, removed detail lines are deleted only when DetailDeleteIDs has
                    // text, while the secondary-row delete above runs on every edit. These entries
                    // are added before the save entries, so they come first in lstData.
                    if (!string.IsNullOrWhiteSpace(info.CommonInfo.DetailDeleteIDs))
                    {
                        // == delete in detail 
                        lstData.Add(new SetDataInfo(DatabaseType.ERP, FCADBQueries.LANRERIASetQuerySubType.DeleteEtMaterialRecIssueDetail, new QueryParamML[]{
                        new QueryParamML(ParamTypeML.TypeGuidArrayValues, info.CommonInfo.GetDeleteIDs()),
                        new QueryParamML(ParamTypeML.TypeInt, info.CommonInfo.VType.GetHashCode())
                    }));
                    }
                }

                // Net amount in document currency: receipt lines add and every other line
                // subtracts. Example: a receipt line of 100 and an issue line of 30 give 100 - 30
                // = 70, and issue lines alone give a negative total. The master row stores this
                // total twice: once converted with ConvRate through ToBaseCurrency, and once
                // unchanged next to Currency and ConvRate.
                double dTotalAmount = 0;
                // An empty Detail leaves the total at 0.
                foreach (var x in info.Detail)
                {
                    // Only LANRERIAReceipt adds. Every other ReceiptIssue value is treated as an
                    // issue.
                    if ((x.ReceiptIssue)== LANRERIAReceiptIssue.LANRERIAReceipt)
                    {
                        dTotalAmount += x.Amount;
                    }
                    else {
                        dTotalAmount -= x.Amount;
                    }
                }
                // == == == == == == 3. Save Document Master == == == == == == 
                lstData.Add(new SetDataInfo(DatabaseType.ERP, FCADBQueries.LANRERIASetQuerySubType.SaveEtMaterialRecIssue, new QueryParamML[]{
                    new QueryParamML(ParamTypeML.TypeGuidID, info.CommonInfo.ID),
                    new QueryParamML(ParamTypeML.TypeGuidID, info.CommonInfo.Branch.id),
                    new QueryParamML(ParamTypeML.TypeGuidID, null),
                    new QueryParamML(ParamTypeML.TypeGuidID, info.CommonInfo.Division.id),
                    new QueryParamML(ParamTypeML.TypeGuidID, null),
                    new QueryParamML(ParamTypeML.TypeGuidID, info.Godown.id),
                    new QueryParamML(ParamTypeML.TypeString, info.CommonInfo.VNo.Prefix),
                    new QueryParamML(ParamTypeML.TypeAlphaNumeric, info.CommonInfo.VNo.DirectAlphaNumericNumber),
                    new QueryParamML(ParamTypeML.TypeString, info.CommonInfo.VNo.Suffix),
                    new QueryParamML(ParamTypeML.TypeDate, info.CommonInfo.VDate),
                    new QueryParamML(ParamTypeML.TypeString, info.CommonInfo.ReferenceNo),
                    new QueryParamML(ParamTypeML.TypeDate, info.CommonInfo.ReferenceDate),
                    new QueryParamML(ParamTypeML.TypeGuidID, info.Party.id),
                    new QueryParamML(ParamTypeML.TypeGuidID, info.SubParty.id),
                   
                    new QueryParamML(ParamTypeML.TypeInt, info.CommonInfo.VType.GetHashCode()),
                    new QueryParamML(ParamTypeML.TypeDouble, LANRERIAConvert.ToBaseCurrency(dTotalAmount, info.ConvRate)),

                    new QueryParamML(ParamTypeML.TypeGuidID, info.Currency.id),
                    new QueryParamML(ParamTypeML.TypeDouble, info.ConvRate),
                    new QueryParamML(ParamTypeML.TypeDouble, dTotalAmount),
                    new QueryParamML(ParamTypeML.TypeDouble, info.CommonInfo.VoucherProcessVariables.ConsolConvRate),

                    new QueryParamML(ParamTypeML.TypeString, info.CommonInfo.Narration),

                    new QueryParamML(ParamTypeML.TypeInt, info.CommonInfo.VoucherStatusInfo.DocumentStatus.GetHashCode()),
                    new QueryParamML(ParamTypeML.TypeInt, info.CommonInfo.VoucherStatusInfo.ApprovalStatus.GetHashCode()),

                    new QueryParamML(ParamTypeML.TypeString, info.CommonInfo.VNo.CombineVoucherNumber),
                    new QueryParamML(ParamTypeML.TypeGuidID, info.Brand.id),
                    new QueryParamML(ParamTypeML.TypeInt, 0), // ProductionType
                    new QueryParamML(ParamTypeML.TypeGuidID, null), // Production No       
                    new QueryParamML(ParamTypeML.TypeGuidID, info.DocumentPostingGL.PostingGL.id),
                    new QueryParamML(ParamTypeML.TypeGuidID, info.DocumentPostingGL.PostingSL.id),
                    new QueryParamML(ParamTypeML.TypeGuidID, info.DocumentPostingGL.InventoryGL.id),
                    new QueryParamML(ParamTypeML.TypeGuidID, info.DocumentPostingGL.InventorySL.id),
                    new QueryParamML(ParamTypeML.TypeGuidID, null), // SContraLedgerCashGLID
                    new QueryParamML(ParamTypeML.TypeGuidID, null), // SContraLedgerID
                    new QueryParamML(ParamTypeML.TypeGuidID, null), // SContraCashGLID
                    new QueryParamML(ParamTypeML.TypeGuidID, null), // SContraCashSLID


                    new QueryParamML(ParamTypeML.TypeInt, 0), // FreezeNetCost
                    new QueryParamML(ParamTypeML.TypeString, string.Empty), // Reason
                    new QueryParamML(ParamTypeML.TypeInt, 0), // NewRateType
                    new QueryParamML(ParamTypeML.TypeInt, 0), // NewRateComponent   
                    new QueryParamML(ParamTypeML.TypeString, string.Empty), // CostCategory
                    new QueryParamML(ParamTypeML.TypeDate, null), // FreezeNetCostDate
                    new QueryParamML(ParamTypeML.TypeGuidID, null), // CostSupplierID
                    new QueryParamML(ParamTypeML.TypeGuidID, null), // CostBatchID

                    new QueryParamML(ParamTypeML.TypeDouble, 0), // ProductionQty
                    new QueryParamML(ParamTypeML.TypeDouble, 0), // CostBatchValueCostCategory    


                    new QueryParamML(ParamTypeML.TypeGuidID, info.ProductionInfo.Supervisor.id),
                    new QueryParamML(ParamTypeML.TypeGuidID, info.ProductionInfo.Operator.id),
                    new QueryParamML(ParamTypeML.TypeGuidID, info.ProductionInfo.Machine.id),
                    new QueryParamML(ParamTypeML.TypeGuidID, info.ProductionInfo.Shift.id),
                }));

                // == == == == == == 5.2. Save in Document Detail Extended == == == ==
                LANRERIAWebSaveDisplayCommonFunction.SaveInDocumentExtin(apiData, info.InputFor_SaveInDocumentExtin(), lstData, out StrgErrorInfo);
                // Extended document data is added after the master row; a non-blank error stops
                // the save before any detail line is added.
                if (!string.IsNullOrWhiteSpace(StrgErrorInfo))
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, StrgErrorInfo);

                // Zero-based serial number written with each detail line, in the order of Detail.
                int iIncrSNo = 0;
                // Every detail line is saved with Normal status; nothing in the loop changes this
                // value.
                LANRERIADocumentStatus eLineStatus = LANRERIADocumentStatus.Normal;
                // == == == == == 5.3.2. Save Detail == == == == ==
                foreach (LANRERIAWebDocItemMaterialDetail item in info.Detail)
                {
                    // Called on each item before its values are read for the detail row.
                    item.SetDefaultValuesAndCleanData();

                    // A line without a valid godown id takes the header godown. The change is made
                    // on the item itself, so any later step that reads info.Detail sees the filled
                    // value.
                    if (!LANRERIAValidateData.IsValidGUID(item.Godown.id))
                    {
                        item.Godown.id = info.Godown.id;
                    }

                    // Rate and Amount are converted to base currency with ConvRate, while
                    // quantities, weights and MRP are stored unchanged. The division comes from
                    // apiData.division_id, not from the header Division.
                    lstData.Add(new SetDataInfo(DatabaseType.ERP, FCADBQueries.LANRERIASetQuerySubType.SaveEtMaterialRecIssueDetail, new QueryParamML[]{
                        new QueryParamML(ParamTypeML.TypeGuidID, item.ID),
                        new QueryParamML(ParamTypeML.TypeGuidID, info.CommonInfo.ID),
                        new QueryParamML(ParamTypeML.TypeGuidID, apiData.division_id),
                        new QueryParamML(ParamTypeML.TypeGuidID, info.CommonInfo.Branch.id),
                        new QueryParamML(ParamTypeML.TypeInt, iIncrSNo),
                        new QueryParamML(ParamTypeML.TypeGuidID, item.Item.id),
                        new QueryParamML(ParamTypeML.TypeGuidID, item.SubItem.id),
                        new QueryParamML(ParamTypeML.TypeGuidID, item.DocUnit.id),
                        new QueryParamML(ParamTypeML.TypeGuidID, item.UPC.id),

                        new QueryParamML(ParamTypeML.TypeDouble, item.DocQty),
                        new QueryParamML(ParamTypeML.TypeDouble, item.GPackQty),
                        new QueryParamML(ParamTypeML.TypeDouble, item.PackQty),
                        new QueryParamML(ParamTypeML.TypeDouble, LANRERIAConvert.ToBaseCurrency(item.Rate, info.ConvRate)),
                        new QueryParamML(ParamTypeML.TypeDouble, LANRERIAConvert.ToBaseCurrency(item.Amount, info.ConvRate)),

                        new QueryParamML(ParamTypeML.TypeInt, item.ReceiptIssue.GetHashCode()),
                        new QueryParamML(ParamTypeML.TypeInt, eLineStatus.GetHashCode()),
                        new QueryParamML(ParamTypeML.TypeInt, info.CommonInfo.VType.GetHashCode()),

                        new QueryParamML(ParamTypeML.TypeGuidID, item.Godown.id),
                        new QueryParamML(ParamTypeML.TypeGuidID, null),
                        new QueryParamML(ParamTypeML.TypeGuidID, item.LineLevelPostingGL.PostingGL.id),
                        new QueryParamML(ParamTypeML.TypeGuidID, item.LineLevelPostingGL.PostingSL.id),
                        new QueryParamML(ParamTypeML.TypeGuidID, item.LineLevelPostingGL.InventoryGL.id),
                        new QueryParamML(ParamTypeML.TypeGuidID, item.LineLevelPostingGL.InventorySL.id),
                        new QueryParamML(ParamTypeML.TypeGuidID, item.LineLevelPostingGL.COGSGL.id),
                        new QueryParamML(ParamTypeML.TypeGuidID, item.LineLevelPostingGL.COGSSL.id),    
                        new QueryParamML(ParamTypeML.TypeGuidID, null),    // LinkGridItemID

                        new QueryParamML(ParamTypeML.TypeDouble, item.GrossWt),
                        new QueryParamML(ParamTypeML.TypeDouble, item.TareWt),
                        new QueryParamML(ParamTypeML.TypeDouble, item.NetWt),
                        new QueryParamML(ParamTypeML.TypeDouble, item.MRP),
                        new QueryParamML(ParamTypeML.TypeGuidID, Guid.Empty), // ProductDetailed
                        new QueryParamML(ParamTypeML.TypeInt, 0), // FreezeCost
                        new QueryParamML(ParamTypeML.TypeString, string.Empty), // Reason
                        new QueryParamML(ParamTypeML.TypeDate, null), // FreezeCostDate
                        new QueryParamML(ParamTypeML.TypeDouble, 0), // DriverID
                        new QueryParamML(ParamTypeML.TypeGuidID, null), // ProcessID  
                    }));

                    // Incremented after each row, so the numbers run 0, 1, 2 and on without gaps.
                    iIncrSNo++;
                }


                // == == == == == == 5. Save Others == == == == == == 
                // == save multi-detail
                LANRERIAWebSaveDisplayCommonFunction.SaveMultiDetail(apiData, info.InputFor_SaveInMultiDetail(), lstData, out StrgErrorInfo);
                // Multi-detail, batch and detail-extension entries are added in this order, and a
                // non-blank error at any of them stops the save.
                if (!string.IsNullOrWhiteSpace(StrgErrorInfo))
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, StrgErrorInfo);
                // == save batch  
                LANRERIAWebSaveDisplayCommonFunction.SaveBatch(apiData, info.InputFor_SaveInBatch(), lstData, out StrgErrorInfo);
                if (!string.IsNullOrWhiteSpace(StrgErrorInfo))
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, StrgErrorInfo);
                // == == == == == 5.3.3. Document Detail Extn == == == ==
                LANRERIAWebSaveDisplayCommonFunction.SaveInDocumentDetailExtin(apiData, info.InputFor_SaveInDocumentDetailExtin(), lstData, out StrgErrorInfo);
                if (!string.IsNullOrWhiteSpace(StrgErrorInfo))
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, StrgErrorInfo);


                // == == == == == == 5.3. Save Stock Posting == == == ==
                ret = LANRERIAWebStockPosting.SaveStockPosting_MaterialAdjustment(apiData, info, lstData);
                // Stock posting comes before financial posting; a failed result is returned before
                // any financial entries are added.
                if (ret.ReturnCode != LANRERIAServiceError.OK)
                    return ret;

                // == == == == == == 5.4. Financial Posting == == == == == == 
                ret = LANRERIAWebFinancialPosting.SaveFinancialPosting_MaterialAdjustment(apiData, info, lstData);
                // Returns here on failure, and also on success when GetFinancePosting is true.
                // That path therefore ends with the financial posting result and never reaches
                // SaveVoucher.
                if (ret.ReturnCode != LANRERIAServiceError.OK || GetFinancePosting) return ret;

                // == == == == == == 7. Save Voucher == == == == == == 
                ret = LANRERIAWebSaveDisplayCommonFunction.SaveVoucher(apiData, info.CommonInfo, datVoucherAuthorizationInfo, lstData);
                // SaveVoucher receives the full list together with the authorization info set up
                // earlier.
                return ret;
            }
            catch (Exception x)
            {
                // Any exception ends the save with an Error result holding only the message; the
                // entries already in lstData are discarded.
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, x.Message);
            }
        }

    }
}
