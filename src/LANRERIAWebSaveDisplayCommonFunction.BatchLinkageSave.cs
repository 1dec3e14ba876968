/*
 * Turns voucher input objects into parameterised MySQL write commands and appends them to a
 * caller-supplied lstSetData list instead of running them. Each save method adds rows in order:
 * bill settlement rows plus one row for any remaining amount, a batch delete followed by per-line
 * batch rows, per-line linkage rows, or a single finance extension row. The bill, batch and
 * linkage methods can stop early through configuration lookups. Those lookups report problems
 * through the strErrorInfo out parameter. One switch maps a parent document type to the document
 * type that gate entry inward pairs with it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static SyreZa.FCADBQueries;
using LANRERIAIntUtility;

namespace SyreZa
{
    static partial class LANRERIAWebSaveDisplayCommonFunction
    {
        /// <summary>
        /// Queues one SaveEtBillOutstanding row for each bill with a nonzero AdjustNow, keeping a
        /// signed running total of those adjustments. If the voucher's TotalAmount is not exactly
        /// covered by that total, it queues one more row for the difference. Both row kinds use the
        /// same 30-parameter layout, so any change to one parameter list must also be made in the
        /// other and kept in line with the query. InputFor_BillOutstanding.VoucherDrCr can be
        /// changed on the caller's object as a side effect.
        /// </summary>
        internal static void SaveEtBillOutstandingDetail(APIExtendedData apiData, LANRERIAInputFor_BillOutstandingDetail InputFor_BillOutstanding, List<LANRERIAWebBillAdjustmentDetail> lstBillDetail, LANRERIAYesNo FinancialExcludeStatus, object ChequeRecDetailID, List<SetDataInfo> lstSetData, out string strErrorInfo)
        {
            // strErrorInfo is reused as the out target of every lookup below, so it holds the most
            // recent lookup's message, not the first one.
            strErrorInfo = "";
            // The setup is only used to supply the base currency when a bill row carries no
            // currency id.
            FCANCompanyDivisionSetup CompanyDivisionSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strErrorInfo);
            // A failed setup lookup returns before anything is added, so lstSetData is unchanged
            // by this call.
            if (!string.IsNullOrWhiteSpace(strErrorInfo)) { return; }
            // An error from the rate lookup stops the method before any row is queued.
            double ConversionRate = LANRERIAWebGenericUtility.GetCurrencyConversionRate(apiData, LANRERIAConvert.ToDateTimeFromString(InputFor_BillOutstanding.VDate), out strErrorInfo);
            // ConversionRate is the voucher-date rate, written into every row next to each bill's
            // own BillConversionRate.
            if (!string.IsNullOrWhiteSpace(strErrorInfo)) { return; }
            // NetAmountDrCr adds AdjustNow when the reversed bill side matches the voucher side
            // and subtracts it otherwise. The remainder row depends on its sign.
            double NetAmountDrCr = 0;
            // These two IDs are set per bill in the loop and set again before the remainder row,
            // so no bill's value leaks into that row.
            Guid tFetchBranchID = Guid.Empty;
            Guid tFetchDivisionID = Guid.Empty;
            // A null bill list queues no bill rows, so the whole TotalAmount becomes the
            // remainder.
            if (lstBillDetail != null)
            {
                foreach (LANRERIAWebBillAdjustmentDetail PaymentInfo in lstBillDetail)
                {
                    // Zero adjustments add no row and do not change NetAmountDrCr. Negative values
                    // are not skipped and are summed like any other amount.
                    if (PaymentInfo.AdjustNow == 0) { continue; }
                    // Branch is chosen in this order: the bill's own branch, then the voucher's
                    // ToBranchID, then its BranchID. Example: BillBranchID empty and ToBranchID
                    // set gives ToBranchID.
                    tFetchBranchID = LANRERIAConvert.ToGuid(PaymentInfo.BillBranchID);
                    if (tFetchBranchID == Guid.Empty)
                    {
                        if (LANRERIAConvert.ToGuid(InputFor_BillOutstanding.ToBranchID) != Guid.Empty) { tFetchBranchID = LANRERIAConvert.ToGuid(InputFor_BillOutstanding.ToBranchID); }
                        else { tFetchBranchID = LANRERIAConvert.ToGuid(InputFor_BillOutstanding.BranchID); }
                    }

                    // Division uses the same three-step fallback as branch: the bill's division,
                    // then ToDivisionID, then DivisionID.
                    tFetchDivisionID = LANRERIAConvert.ToGuid(PaymentInfo.BillDivisionID);
                    if (tFetchDivisionID == Guid.Empty)
                    {
                        if (LANRERIAConvert.ToGuid(InputFor_BillOutstanding.ToDivisionID) != Guid.Empty) { tFetchDivisionID = LANRERIAConvert.ToGuid(InputFor_BillOutstanding.ToDivisionID); }
                        else { tFetchDivisionID = LANRERIAConvert.ToGuid(InputFor_BillOutstanding.DivisionID); }
                    }

                    //Insert into ET_BillOutstanding
                    lstSetData.Add(new SetDataInfo(DatabaseType.LANRERIAMySQL, LANRERIASetQuerySubType.SaveEtBillOutstanding, new QueryParamML[]
                    {
                        new QueryParamML(ParamTypeML.Guid, Guid.NewGuid(),0)
                        , new QueryParamML(ParamTypeML.Guid, InputFor_BillOutstanding.VID,0)
                        , new QueryParamML(ParamTypeML.Guid, InputFor_BillOutstanding.DetailID,0)
                        , new QueryParamML(ParamTypeML.String, InputFor_BillOutstanding.CombineVoucherNumber,0)
                        , new QueryParamML(ParamTypeML.Date, InputFor_BillOutstanding.VDate,0)
                        , new QueryParamML(ParamTypeML.Integer, InputFor_BillOutstanding.VType.GetHashCode(),0)
                        , new QueryParamML(ParamTypeML.Guid, tFetchBranchID,0)
                        , new QueryParamML(ParamTypeML.Guid, tFetchDivisionID,0)
                        , new QueryParamML(ParamTypeML.Guid, InputFor_BillOutstanding.PartyID,0)
                        , new QueryParamML(ParamTypeML.Guid, InputFor_BillOutstanding.SubPartyID,0)
                        , new QueryParamML(ParamTypeML.Guid, PaymentInfo.BillID,0)
                        , new QueryParamML(ParamTypeML.String, PaymentInfo.BillNo,0)
                        , new QueryParamML(ParamTypeML.Date, PaymentInfo.BillDate,0)
                        , new QueryParamML(ParamTypeML.Integer, LANRERIAConvert.ReverseDebitCredit(PaymentInfo.BillDebitCredit).GetHashCode(),0)
                        , new QueryParamML(ParamTypeML.Float, LANRERIAConvert.ToBaseCurrency(PaymentInfo.AdjustNow, PaymentInfo.BillConversionRate), 0)
                        , new QueryParamML(ParamTypeML.Guid, (LANRERIAConvert.ToGuid(PaymentInfo.Currency.id) == Guid.Empty ? CompanyDivisionSetup.General.BaseCurrencyID : PaymentInfo.Currency.id), 0)
                        , new QueryParamML(ParamTypeML.Float, PaymentInfo.BillConversionRate, 0)
                        , new QueryParamML(ParamTypeML.Float, PaymentInfo.AdjustNow, 0)
                        , new QueryParamML(ParamTypeML.Float, ConversionRate, 0)
                        , new QueryParamML(ParamTypeML.Float, PaymentInfo.TDSInfo.DiscountRate,0)
                        , new QueryParamML(ParamTypeML.Float, LANRERIAConvert.ToBaseCurrency(PaymentInfo.TDSInfo.DiscountAmount,PaymentInfo.BillConversionRate), 0)
                        , new QueryParamML(ParamTypeML.Float, PaymentInfo.TDSInfo.WCTRate,0)
                        , new QueryParamML(ParamTypeML.Float, LANRERIAConvert.ToBaseCurrency(PaymentInfo.TDSInfo.WCTAmount, PaymentInfo.BillConversionRate), 0)
                        , new QueryParamML(ParamTypeML.Float, PaymentInfo.TDSInfo.TDSRate,0)
                        , new QueryParamML(ParamTypeML.Float, LANRERIAConvert.ToBaseCurrency(PaymentInfo.TDSInfo.TDSAmount, PaymentInfo.BillConversionRate), 0)
                        , new QueryParamML(ParamTypeML.Integer, LANRERIABillOutstandingType.TransactionDocument.GetHashCode(),0)
                        , new QueryParamML(ParamTypeML.Float, PaymentInfo.FluctuationAmount, 0)
                        , new QueryParamML(ParamTypeML.Integer, FinancialExcludeStatus.GetHashCode(), 0)
                        , new QueryParamML(ParamTypeML.String, PaymentInfo.Remark,0)
                        , new QueryParamML(ParamTypeML.Guid, ChequeRecDetailID,0)
                    }));

                    // Example: TotalAmount 1000 on a credit voucher. Bill A's reversed side is
                    // credit with AdjustNow 700, giving +700. Bill B's reversed side is debit with
                    // AdjustNow 100, giving -100. NetAmountDrCr is 600.
                    if (LANRERIAConvert.ReverseDebitCredit(PaymentInfo.BillDebitCredit) == InputFor_BillOutstanding.VoucherDrCr) { NetAmountDrCr += PaymentInfo.AdjustNow; }
                    else { NetAmountDrCr -= PaymentInfo.AdjustNow; }
                }
            }

            // Continuing the example, 1000 - 600 leaves 400 for the remainder row.
            double AdvanceAdjusment = InputFor_BillOutstanding.TotalAmount - NetAmountDrCr;

            // The test is exact equality on a double, so only a remainder of exactly zero skips
            // the extra row.
            if (AdvanceAdjusment == 0) { return; }

            // A negative remainder means the bill adjustments went past the voucher total, so the
            // side is flipped. Example: TotalAmount 500 and NetAmountDrCr 800 give -300; the row
            // then records 300 on the opposite side. This assignment changes the caller's input
            // object.
            if (AdvanceAdjusment < 0) { InputFor_BillOutstanding.VoucherDrCr = LANRERIAConvert.ReverseDebitCredit(InputFor_BillOutstanding.VoucherDrCr); }

            // TransactionDocument( On Account ) entry for the total remaining amount 
            LANRERIABillOutstandingType tOutstandingType = LANRERIABillOutstandingType.OnAccount;
            //for Reverse-Type of Documents, we will record it as (BillA - Bill Adjustment) -ve Type. But if Cr + (-ve) = Dr, then we will record it as (BillA - Against Reference) +ve. reason being our processor works on the sum of amount or + and -. So to set "On Account" information in the Database it must be +ve
            if (LANRERIAApplicationMethod.IsBillReverseTypeDoc(InputFor_BillOutstanding.VType)) { tOutstandingType = LANRERIABillOutstandingType.BillAdjustment; }
            else
            {
                // An error from this lookup is left in strErrorInfo. The method does not stop on it.
                LANRERIAWebBusinessPartnerMasterInfo tPartyInfo = LANRERIAWebServiceStaticData.GetPartyMasterInfo(apiData, InputFor_BillOutstanding.PartyID, out strErrorInfo);
                // If the party lookup returns null, the type stays OnAccount. strErrorInfo then
                // keeps whatever message the lookup set, and the method still goes on to queue the
                // row.
                if (tPartyInfo != null)
                {
                    // Income ledgers treat the debit side as BillAdjustment, and other ledger
                    // natures treat the credit side that way. The other side becomes
                    // TransactionDocument. The check reads VoucherDrCr after any flip made above.
                    if (tPartyInfo.LedgerNature == GLNatureType.Income) { tOutstandingType = InputFor_BillOutstanding.VoucherDrCr == LANRERIADebitCreditMode.DebitGiven ? LANRERIABillOutstandingType.BillAdjustment : LANRERIABillOutstandingType.TransactionDocument; }
                    else { tOutstandingType = InputFor_BillOutstanding.VoucherDrCr == LANRERIADebitCreditMode.CreditGiven ? LANRERIABillOutstandingType.BillAdjustment : LANRERIABillOutstandingType.TransactionDocument; }
                }
            }

            // The remainder row ignores bill-level branches and always uses the voucher's target
            // branch, falling back to its source branch.
            if (LANRERIAConvert.ToGuid(InputFor_BillOutstanding.ToBranchID) != Guid.Empty) { tFetchBranchID = LANRERIAConvert.ToGuid(InputFor_BillOutstanding.ToBranchID); }
            else { tFetchBranchID = LANRERIAConvert.ToGuid(InputFor_BillOutstanding.BranchID); }

            // Division for the remainder row uses the same voucher-level fallback as branch.
            if (LANRERIAConvert.ToGuid(InputFor_BillOutstanding.ToDivisionID) != Guid.Empty) { tFetchDivisionID = LANRERIAConvert.ToGuid(InputFor_BillOutstanding.ToDivisionID); }
            else { tFetchDivisionID = LANRERIAConvert.ToGuid(InputFor_BillOutstanding.DivisionID); }

            // In this row the bill reference fields point back at the voucher itself: DetailID
            // when it is a valid GUID, otherwise VID, along with the voucher number and date. The
            // amount is the absolute remainder, converted to base currency with the voucher's
            // ConvRate. The six rate and amount fields are written as zero, along with
            // fluctuation, and the remark is empty.
            lstSetData.Add(new SetDataInfo(DatabaseType.LANRERIAMySQL, LANRERIASetQuerySubType.SaveEtBillOutstanding, new QueryParamML[]
            {
                new QueryParamML(ParamTypeML.Guid, Guid.NewGuid(),0)
                , new QueryParamML(ParamTypeML.Guid, InputFor_BillOutstanding.VID,0)
                , new QueryParamML(ParamTypeML.Guid, InputFor_BillOutstanding.DetailID,0)
                , new QueryParamML(ParamTypeML.String, InputFor_BillOutstanding.CombineVoucherNumber,0)
                , new QueryParamML(ParamTypeML.Date, InputFor_BillOutstanding.VDate,0)
                , new QueryParamML(ParamTypeML.Integer, InputFor_BillOutstanding.VType.GetHashCode(),0)
                , new QueryParamML(ParamTypeML.Guid, tFetchBranchID,0)
                , new QueryParamML(ParamTypeML.Guid, tFetchDivisionID,0)
                , new QueryParamML(ParamTypeML.Guid, InputFor_BillOutstanding.PartyID,0)
                , new QueryParamML(ParamTypeML.Guid, InputFor_BillOutstanding.SubPartyID,0)
                , new QueryParamML(ParamTypeML.Guid, (LANRERIAValidateData.IsValidGUID(InputFor_BillOutstanding.DetailID) ? InputFor_BillOutstanding.DetailID : InputFor_BillOutstanding.VID), 0)
                , new QueryParamML(ParamTypeML.String, InputFor_BillOutstanding.CombineVoucherNumber, 0)
                , new QueryParamML(ParamTypeML.Date, InputFor_BillOutstanding.VDate, 0)
                , new QueryParamML(ParamTypeML.Integer, InputFor_BillOutstanding.VoucherDrCr.GetHashCode(), 0)
                , new QueryParamML(ParamTypeML.Float, LANRERIAConvert.ToBaseCurrency(Math.Abs(AdvanceAdjusment), InputFor_BillOutstanding.ConvRate), 0)
                , new QueryParamML(ParamTypeML.Guid, InputFor_BillOutstanding.CurrencyID, 0)
                , new QueryParamML(ParamTypeML.Float, InputFor_BillOutstanding.ConvRate, 0)
                , new QueryParamML(ParamTypeML.Float, Math.Abs(AdvanceAdjusment), 0)
                , new QueryParamML(ParamTypeML.Float, ConversionRate, 0)
                , new QueryParamML(ParamTypeML.Float, 0, 0)
                , new QueryParamML(ParamTypeML.Float, 0, 0)
                , new QueryParamML(ParamTypeML.Float, 0, 0)
                , new QueryParamML(ParamTypeML.Float, 0, 0)
                , new QueryParamML(ParamTypeML.Float, 0, 0)
                , new QueryParamML(ParamTypeML.Float, 0, 0)
                , new QueryParamML(ParamTypeML.Integer, tOutstandingType.GetHashCode(), 0)
                , new QueryParamML(ParamTypeML.Float, 0, 0)
                , new QueryParamML(ParamTypeML.Integer, FinancialExcludeStatus.GetHashCode(),0)
                , new QueryParamML(ParamTypeML.String, string.Empty, 0)
                , new QueryParamML(ParamTypeML.Guid, ChequeRecDetailID, 0)
            }));

        }
        /// <summary>
        /// Maps a parent document type to its counterpart. For example, Approval_Issue, F80_INCN,
        /// FixedAssetIssue and Returnable_Gate_Pass all give Returnable_Gate_Pass_Inward, and
        /// Sales_Return gives Sales_Invoice. Several inputs share one output, so the mapping cannot
        /// be reversed.
        /// </summary>
        internal static LANRERIAMenuMaster GetParentDocmentTypeForGateEntryInward(LANRERIAMenuMaster ParentDocumentType)
        {
            switch (ParentDocumentType)
            {
                case LANRERIAMenuMaster.Returnable_Gate_Pass:
                case LANRERIAMenuMaster.Approval_Issue:
                case LANRERIAMenuMaster.F80_INCN:
                case LANRERIAMenuMaster.FixedAssetIssue:
                    return LANRERIAMenuMaster.Returnable_Gate_Pass_Inward;
                case LANRERIAMenuMaster.Gate_Outward:
                case LANRERIAMenuMaster.Gate_Out_For_Job_Work:
                    return LANRERIAMenuMaster.Gate_Entry_Inward;
                case LANRERIAMenuMaster.JobWorkReceiptManual:
                    return LANRERIAMenuMaster.JobWorkReceipt;
                case LANRERIAMenuMaster.SubContractorReceipt:
                    return LANRERIAMenuMaster.SubContractorIssue;
                case LANRERIAMenuMaster.DayWork:
                    return LANRERIAMenuMaster.DayWorkOut;
                case LANRERIAMenuMaster.Sales_Return:
                    return LANRERIAMenuMaster.Sales_Invoice;
                case LANRERIAMenuMaster.Purchase_Return_DC:
                    return LANRERIAMenuMaster.Purchase_Invoice_DC;
                case LANRERIAMenuMaster.Press_Slip:
                    return LANRERIAMenuMaster.Job_Work_Production_Voucher;
                case LANRERIAMenuMaster.Sales_Return_JC:
                    return LANRERIAMenuMaster.Sales_Invoice_JC;
                // Any type not listed, including INVALID_VALUE, comes back unchanged, so callers
                // get the input when no pairing exists.
                default:
                    return ParentDocumentType;
            }
        }

        /// <summary>
        /// Queues a delete of all batch rows for the voucher, then one insert per valid batch line.
        /// The delete always comes first, so a re-save replaces the earlier batch rows rather than
        /// adding to them.
        /// </summary>
        internal static void SaveBatch(APIExtendedData apiData, LANRERIAInputFor_SaveInBatch Info, List<SetDataInfo> lstSetData, out string strErrorInfo)
        {
            strErrorInfo = "";
            
            // This delete is added before any of the checks below. A voucher that fails a check
            // still has its previous batch rows removed and gets no new ones.
            lstSetData.Add(new SetDataInfo(DatabaseType.LANRERIAMySQL, LANRERIASetQuerySubType.DeleteEtBatch, new QueryParamML[]
            {
                new QueryParamML(ParamTypeML.Guid, Info.VID,0)
            }));

            // Three checks run in order: batchwise inventory must be switched on for the company
            // setup, the voucher type must allow the batch panel, and the type must update stock.
            // The first failing check returns, leaving only the delete queued. Any lookup message
            // stays in strErrorInfo.
            if(LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strErrorInfo).Inventory.BatchwiseInventory != LANRERIAYesNo.Yes) { return; }
            if(!LANRERIAConvert.IsBatchPanelApplicable(Info.VType)) { return; }
            if (!LANRERIAWebGenericUtility.IsStockUpdate(apiData, Info.VType, out strErrorInfo)) { return; }

            // Outward stock movement is an Issue and inward movement a Receipt.
            LANRERIAReceiptIssue tReceiptIssue = (LANRERIAConvert.StockInOrOut(Info.VType) == LANRERIADocMovement.Outward ? LANRERIAReceiptIssue.Issue : LANRERIAReceiptIssue.Receipt);
            // Info.Detail is iterated directly, with no null check.
            foreach (LANRERIAInputFor_SaveInBatchDetail tBatchInfo in Info.Detail)
            {
                // Lines with a blank batch number or zero quantity are skipped. A negative Qty is
                // not zero, so it is still saved.
                if (string.IsNullOrWhiteSpace(LANRERIAConvert.ToString(tBatchInfo.BatchInfo.BatchNo)) || tBatchInfo.BatchInfo.Qty == 0) { continue; }
                // For DispatchAdvice, the direction is taken from each line, so rows in one
                // voucher can mix Issue and Receipt. Because the value is reassigned on every
                // line, each row gets its own line's value.
                if (Info.VType == LANRERIAMenuMaster.DispatchAdvice) { tReceiptIssue = tBatchInfo.ReceiptIssue; }  // This is because we are receiving ReceiptIssue property from UI

                lstSetData.Add(new SetDataInfo(DatabaseType.LANRERIAMySQL, LANRERIASetQuerySubType.SaveEtBatch, new QueryParamML[]
                {
                    new QueryParamML(ParamTypeML.Guid, Guid.NewGuid(),0)
                    , new QueryParamML(ParamTypeML.Guid, Info.VID,0)
                    , new QueryParamML(ParamTypeML.Guid, tBatchInfo.ID,0)
                    , new QueryParamML(ParamTypeML.Guid, Info.DivisionID,0)
                    , new QueryParamML(ParamTypeML.Guid, Info.BranchID,0)
                    , new QueryParamML(ParamTypeML.Guid, Info.GodownID,0)
                    , new QueryParamML(ParamTypeML.Integer, Info.VType.GetHashCode(),0)
                    , new QueryParamML(ParamTypeML.String, Info.CombinedVNo,0)
                    , new QueryParamML(ParamTypeML.Date, Info.VDate,0)
                    , new QueryParamML(ParamTypeML.Guid, tBatchInfo.ItemID,0)
                    , new QueryParamML(ParamTypeML.Guid, tBatchInfo.SubItemID,0)
                    , new QueryParamML(ParamTypeML.String, tBatchInfo.BatchInfo.BatchNo,0)
                    , new QueryParamML(ParamTypeML.Float, tBatchInfo.BatchInfo.GPackQty, 0)
                    , new QueryParamML(ParamTypeML.Float, tBatchInfo.BatchInfo.PackQty, 0)
                    , new QueryParamML(ParamTypeML.Float, tBatchInfo.BatchInfo.Qty, 0)
                    , new QueryParamML(ParamTypeML.Integer, tReceiptIssue.GetHashCode(), 0)
                    , new QueryParamML(ParamTypeML.Date, LANRERIAConvert.ToString(tBatchInfo.BatchInfo.MfgDate),0)
                    , new QueryParamML(ParamTypeML.Date, LANRERIAConvert.ToString(tBatchInfo.BatchInfo.ExpDate),0)
                    , new QueryParamML(ParamTypeML.Float, LANRERIAConvert.ToDouble(tBatchInfo.BatchInfo.SalesRate), 0)
                    , new QueryParamML(ParamTypeML.Float, LANRERIAConvert.ToDouble(tBatchInfo.BatchInfo.MRP), 0)
                }));
            }
        }

        /// <summary>
        /// Works out the parent document type once, then queues one SaveEtLinkage row per detail
        /// line. Each row places the line's linkage reference in the slot that belongs to the
        /// parent's linkage mode, and also writes it in its own fixed column group. Unlike
        /// SaveBatch, this method queues no delete.
        /// </summary>
        internal static void SaveLinkage(APIExtendedData apiData, LANRERIAInputFor_SaveInLinkage Info, List<SetDataInfo> lstSetData, out string strErrorInfo, bool ClosePendingTransactionMode = false)
        {
            strErrorInfo = "";
            LANRERIAMenuMaster tParentDocument = LANRERIAMenuMaster.INVALID_VALUE;
            // For Reminder vouchers, or when closing pending transactions, the parent comes
            // straight from the UI and no document setup is read.
            if (Info.VType == LANRERIAMenuMaster.Reminder || ClosePendingTransactionMode == true)
            {
                tParentDocument = Info.ParentDocumentOnUI;
            }
            else
            {
                // Otherwise the document setup decides: DynamicParent set to Yes uses the UI's
                // choice, and any other value uses the setup's fixed ParentDocument.
                FCANDocumentSetupForUse tDocumentSetup = LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, Info.VType, out strErrorInfo);
                if (tDocumentSetup.DynamicParent == LANRERIAYesNo.Yes)
                {
                    tParentDocument = Info.ParentDocumentOnUI;
                }
                else
                {
                    tParentDocument = tDocumentSetup.ParentDocument;
                }

            }

            // If the voucher type or the resolved parent is invalid, the method returns with
            // nothing queued.
            if (Info.VType == LANRERIAMenuMaster.INVALID_VALUE || tParentDocument == LANRERIAMenuMaster.INVALID_VALUE) { return; }

            // The five slot objects are created once, outside the loop. The mode is also fixed for
            // the whole call, so at most one slot is filled, and it is overwritten on every line.
            // The other slots keep their default values in every row.
            LANRERIAIntUtility.LinkageProperty tLinkageInfo1Prop = new LinkageProperty();
            LANRERIAIntUtility.LinkageProperty tLinkageInfo2Prop = new LinkageProperty();
            LANRERIAIntUtility.LinkageProperty tLinkageInfo3Prop = new LinkageProperty();
            LANRERIAIntUtility.LinkageProperty tLinkageInfo4Prop = new LinkageProperty();
            LANRERIAIntUtility.LinkageProperty tLinkageInfo5Prop = new LinkageProperty();

            // A mode not handled in the switch below fills no slot, so slots 1 to 5 hold only
            // defaults. The line's linkage reference is still written in its own fixed group.
            LANRERIAIntUtility.LinkageParentMode tLinkageParentMode = LANRERIAApplicationMethod.GetDocumentMode(tParentDocument);
            foreach (LANRERIAInputFor_SaveInLinkageDetail tDetailLinkage in Info.Detail)
            {
                switch (tLinkageParentMode)
                {
                    case LinkageParentMode.NotificationLinkage:
                        tLinkageInfo3Prop.CopyFrom(tDetailLinkage.LinkageInfo);
                        break;
                    case LinkageParentMode.ApprovalLinkage:
                        tLinkageInfo2Prop.CopyFrom(tDetailLinkage.LinkageInfo);
                        break;
                    case LinkageParentMode.DAGPIndentLinkage:
                        tLinkageInfo5Prop.CopyFrom(tDetailLinkage.LinkageInfo);
                        break;
                    case LinkageParentMode.IndentLinkage:
                        tLinkageInfo1Prop.CopyFrom(tDetailLinkage.LinkageInfo);
                        break;
                    case LinkageParentMode.GateReturnable:
                        tLinkageInfo4Prop.CopyFrom(tDetailLinkage.LinkageInfo);
                        break;
                }
                LinkageProperty tLinkageInfo6Prop = new LinkageProperty();
                // Parameter layout: the detail's own ID as the key (not a new GUID), then voucher
                // fields, then slots 1 to 4 as groups of detail, voucher, date and number. After
                // that come the line's own linkage info, three empty groups using DBMinimumDate,
                // the quantities, slot 5, VDate, two empty GUIDs and finally the parent type.
                lstSetData.Add(new SetDataInfo(DatabaseType.LANRERIAMySQL, LANRERIASetQuerySubType.SaveEtLinkage, new QueryParamML[]
                {
                    new QueryParamML(ParamTypeML.Guid, tDetailLinkage.ID,0)
                    , new QueryParamML(ParamTypeML.Guid, Info.VID,0)
                    , new QueryParamML(ParamTypeML.Integer, Info.VType.GetHashCode(),0)
                    , new QueryParamML(ParamTypeML.Guid, Info.BranchID,0)
                    , new QueryParamML(ParamTypeML.Guid, Info.DivisionID,0)
                    , new QueryParamML(ParamTypeML.Guid, tLinkageInfo1Prop.DetailID,0)
                    , new QueryParamML(ParamTypeML.Guid, tLinkageInfo1Prop.VoucherID,0)
                    , new QueryParamML(ParamTypeML.Date, tLinkageInfo1Prop.VoucherDate, 0)
                    , new QueryParamML(ParamTypeML.String, tLinkageInfo1Prop.VoucherNo, 0)
                    , new QueryParamML(ParamTypeML.Guid, tLinkageInfo2Prop.DetailID,0)
                    , new QueryParamML(ParamTypeML.Guid, tLinkageInfo2Prop.VoucherID,0)
                    , new QueryParamML(ParamTypeML.Date, tLinkageInfo2Prop.VoucherDate, 0)
                    , new QueryParamML(ParamTypeML.String, tLinkageInfo2Prop.VoucherNo, 0)
                    , new QueryParamML(ParamTypeML.Guid, tLinkageInfo3Prop.DetailID,0)
                    , new QueryParamML(ParamTypeML.Guid, tLinkageInfo3Prop.VoucherID,0)
                    , new QueryParamML(ParamTypeML.Date, tLinkageInfo3Prop.VoucherDate, 0)
                    , new QueryParamML(ParamTypeML.String, tLinkageInfo3Prop.VoucherNo, 0)
                    , new QueryParamML(ParamTypeML.Guid, tLinkageInfo4Prop.DetailID,0)
                    , new QueryParamML(ParamTypeML.Guid, tLinkageInfo4Prop.VoucherID,0)
                    , new QueryParamML(ParamTypeML.Date, tLinkageInfo4Prop.VoucherDate, 0)
                    , new QueryParamML(ParamTypeML.String, tLinkageInfo4Prop.VoucherNo, 0)
                    , new QueryParamML(ParamTypeML.Guid, tDetailLinkage.LinkageInfo.DetailID,0)
                    , new QueryParamML(ParamTypeML.Guid, tDetailLinkage.LinkageInfo.VoucherID,0)
                    , new QueryParamML(ParamTypeML.Date, tDetailLinkage.LinkageInfo.VoucherDate,0)
                    , new QueryParamML(ParamTypeML.String, tDetailLinkage.LinkageInfo.VoucherNo, 0)
                    , new QueryParamML(ParamTypeML.Guid, Guid.Empty,0)
                    , new QueryParamML(ParamTypeML.Guid, Guid.Empty,0)
                    , new QueryParamML(ParamTypeML.Date, LANRERIAConvert.DBMinimumDate,0)
                    , new QueryParamML(ParamTypeML.String, string.Empty, 0)
                    , new QueryParamML(ParamTypeML.Guid, Guid.Empty,0)
                    , new QueryParamML(ParamTypeML.Guid, Guid.Empty,0)
                    , new QueryParamML(ParamTypeML.Date, LANRERIAConvert.DBMinimumDate,0)
                    , new QueryParamML(ParamTypeML.String, string.Empty, 0)
                    , new QueryParamML(ParamTypeML.Guid, Guid.Empty,0)
                    , new QueryParamML(ParamTypeML.Guid, Guid.Empty,0)
                    , new QueryParamML(ParamTypeML.Date, LANRERIAConvert.DBMinimumDate,0)
                    , new QueryParamML(ParamTypeML.String, string.Empty, 0)
                    , new QueryParamML(ParamTypeML.Float, tDetailLinkage.DocQty, 0)
                    , new QueryParamML(ParamTypeML.Float, tDetailLinkage.GPackQty,0)
                    , new QueryParamML(ParamTypeML.Float, tDetailLinkage.PackQty, 0)
                    , new QueryParamML(ParamTypeML.Guid, tLinkageInfo5Prop.DetailID, 0)
                    , new QueryParamML(ParamTypeML.Guid, tLinkageInfo5Prop.VoucherID, 0)
                    , new QueryParamML(ParamTypeML.Date, tLinkageInfo5Prop.VoucherDate, 0)
                    , new QueryParamML(ParamTypeML.String, tLinkageInfo5Prop.VoucherNo, 0)
                    , new QueryParamML(ParamTypeML.Date, Info.VDate, 0)
                    , new QueryParamML(ParamTypeML.Guid, Guid.Empty, 0)
                    , new QueryParamML(ParamTypeML.Guid, Guid.Empty, 0)
                    , new QueryParamML(ParamTypeML.Integer, tParentDocument.GetHashCode(),0)
                }));
            }
        }
        /// <summary>
        /// Queues exactly one SaveEtFinanceDocumentExtin row keyed by VID, and never sets an error.
        /// When DocLedgerAttributes is null, all eleven GUID parameters get an empty string.
        /// Otherwise the employee id is passed as it is, and the ten attribute ids are passed
        /// through LANRERIAConvert.ToString.
        /// </summary>
        internal static void SaveInFinanceDocumentExtin(APIExtendedData apiData, LANRERIAInputFor_SaveInFinanceDocumentExtin Info, List<SetDataInfo> lstSetData, out string strErrorInfo)
        {
            strErrorInfo = "";

            lstSetData.Add(new SetDataInfo(DatabaseType.LANRERIAMySQL, LANRERIASetQuerySubType.SaveEtFinanceDocumentExtin, new QueryParamML[]
            {
                new QueryParamML(ParamTypeML.Guid, Info.VID,0) ,
                new QueryParamML(ParamTypeML.Integer, Info.VType.GetHashCode(),0),
                new QueryParamML(ParamTypeML.Guid, Info.BranchID,0) ,
                new QueryParamML(ParamTypeML.Guid, Info.DivisionID,0) ,
                new QueryParamML(ParamTypeML.Date, Info.VDate, 0) ,
                new QueryParamML(ParamTypeML.Guid, (Info.DocLedgerAttributes==null?string.Empty:Info.DocLedgerAttributes.Employee.id),0),
                new QueryParamML(ParamTypeML.Guid, (Info.DocLedgerAttributes==null?string.Empty:LANRERIAConvert.ToString(Info.DocLedgerAttributes.Attribute1.id)),0),
                new QueryParamML(ParamTypeML.Guid, (Info.DocLedgerAttributes == null ? string.Empty : LANRERIAConvert.ToString(Info.DocLedgerAttributes.Attribute2.id)), 0),
                new QueryParamML(ParamTypeML.Guid, (Info.DocLedgerAttributes == null ? string.Empty : LANRERIAConvert.ToString(Info.DocLedgerAttributes.Attribute3.id)), 0),
                new QueryParamML(ParamTypeML.Guid, (Info.DocLedgerAttributes == null ? string.Empty : LANRERIAConvert.ToString(Info.DocLedgerAttributes.Attribute4.id)), 0),
                new QueryParamML(ParamTypeML.Guid, (Info.DocLedgerAttributes == null ? string.Empty : LANRERIAConvert.ToString(Info.DocLedgerAttributes.Attribute5.id)), 0),
                new QueryParamML(ParamTypeML.Guid, (Info.DocLedgerAttributes == null ? string.Empty : LANRERIAConvert.ToString(Info.DocLedgerAttributes.Attribute6.id)), 0),
                new QueryParamML(ParamTypeML.Guid, (Info.DocLedgerAttributes == null ? string.Empty : LANRERIAConvert.ToString(Info.DocLedgerAttributes.Attribute7.id)), 0),
                new QueryParamML(ParamTypeML.Guid, (Info.DocLedgerAttributes == null ? string.Empty : LANRERIAConvert.ToString(Info.DocLedgerAttributes.Attribute8.id)), 0),
                new QueryParamML(ParamTypeML.Guid, (Info.DocLedgerAttributes == null ? string.Empty : LANRERIAConvert.ToString(Info.DocLedgerAttributes.Attribute9.id)), 0),
                new QueryParamML(ParamTypeML.Guid, (Info.DocLedgerAttributes == null ? string.Empty : LANRERIAConvert.ToString(Info.DocLedgerAttributes.Attribute10.id)), 0) }));
        }
    }
}
