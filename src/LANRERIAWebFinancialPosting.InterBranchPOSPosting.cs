/*
 * Builds the debit and credit lines of a ledger posting grid for four document kinds: inter-branch
 * vouchers, POS orders, branch issue requests and vehicle expense vouchers. Each method checks the
 * document setup first and returns a no-posting-data result when posting does not apply. It then
 * loads the division setup, settles the currency and conversion rate, and appends rows to a list
 * of FinPostingInfo through GetFinGridRowWith. That call yields a row and a row ID, which
 * SetFinGridAmount then uses. The finished list always goes to FinalizePostingGrid, which produces
 * the returned result.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel.Web;
using System.ServiceModel;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using MySql.Data.MySqlClient;
using Newtonsoft.Json.Converters;
using System.ServiceModel.Channels;
using System.Security.Cryptography;
using StackExchange.Redis;
using LANRERIAIntUtility;
using Integration;
using System.Collections.Concurrent;
using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting;
using System.Net.Sockets;
using System.Linq;

namespace SyreZa
{
    internal static partial class LANRERIAWebFinancialPosting
    {
        /// <summary>
        /// Fills the grid in a fixed sequence: party lines that split the bill amount across items,
        /// then sales or purchase lines per item, separate-ledger charges, IGST/CGST/SGST lines,
        /// round off, an inventory cost pair when finance integration is on, and provisional
        /// expense rows. Party lines use DrCrPartyGL and every balancing line uses the reverse
        /// side. Amounts of zero never create a row.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveFinancialPosting_InterBranch(APIExtendedData apiData, LANRERIAWebInterBranchInfo info, List<SetDataInfo> lstSetData)
        {
            // Every lookup writes a message into strSQL through its out parameter, so each call
            // overwrites the previous text. Only the calls followed by an IsNullOrWhiteSpace check
            // stop the method with that text as the error.
            string strSQL = string.Empty;

            // This check runs before info is first dereferenced, so a null document gives an error
            // result instead of an exception.
            if (info == null)
                return new LANRERIAServiceRetObject(LANRERIAServiceError.SERVICE_WEB_EXCEPTION, "data is NULL");

            // These two voucher types return a no-posting result before any setup is read.
            if (info.CommonInfo.VType == LANRERIAMenuMaster.InterBranchPurchaseReturn || info.CommonInfo.VType == LANRERIAMenuMaster.InterBranchChallan)
                return new LANRERIAServiceRetObject(LANRERIAServiceError.RSN_NO_POSTING_DATA_MENU_WISE);
            FCANDocumentSetupForUse objOptions = LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, info.CommonInfo.VType, out strSQL);
            if (objOptions.PostFinancialsForInventory == LANRERIAYesNo.No)
                return new LANRERIAServiceRetObject(LANRERIAServiceError.RSN_NO_POSTING_DATA_MENU_WISE);

            LANRERIAServiceRetObject objRetMsg = new LANRERIAServiceRetObject(LANRERIAServiceError.SERVICE_WEB_EXCEPTION, "Error");
            // A non-blank strSQL after this call is treated as the failure message and returned as
            // is.
            FCANCompanyDivisionSetup objDivSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData,out strSQL);
            if (!string.IsNullOrWhiteSpace(strSQL))
                return new LANRERIAServiceRetObject(LANRERIAServiceError.SERVICE_WEB_EXCEPTION, strSQL);

            // This dictionary is indexed directly with RoundOff and InventoryCostAccount further
            // down. Dictionary's indexer throws KeyNotFoundException if either key is absent.
            Dictionary<LANRERIADefaultLedger, LANRERIALedger> dicDefaultLedgers = LANRERIAWebServiceStaticData.GetDefaultAccount(apiData, out strSQL);
            List<FinPostingInfo> lstDetailsInfo = new List<FinPostingInfo>();
            FinPostingInfo currentRow = null;
            
            //Base currency
            Guid baseCurrID = LANRERIAConvert.ToGuid(objDivSetup.General.BaseCurrencyID);
            string baseCurrName = objDivSetup.General.BaseCurrencyName;
            // A zero rate falls back to 1, so rate arguments and divisions below never receive
            // zero. For example, ConvRate 0 becomes 1, while ConvRate 82.5 is kept.
            double curRate = info.ConvRate != 0 ? info.ConvRate : 1;

            //If not base Currency
            if (LANRERIAValidateData.IsValidGUID(info.Currency.id))
            {
                // When the document carries a valid currency GUID, baseCurrID and baseCurrName
                // hold the document currency from here on. Only the tax rows still read the
                // division base currency directly from objDivSetup.
                baseCurrID = LANRERIAConvert.ToGuid(info.Currency.id);
                baseCurrName = info.Currency.name;
            }

            // This is an out target, refreshed by every GetFinGridRowWith call and passed straight
            // to SetFinGridAmount for that same row.
            int nFinGridRowID = -1;
            
            // The party side depends on the voucher type. Every balancing row takes the opposite
            // side through ReverseDebitCredit.
            LANRERIADebitCreditMode DrCrPartyGL = LANRERIAConvert.GetPartyDebitCreditForInventoryVouchers(info.CommonInfo.VType);

            LANRERIALedger objBalamcingSldger = null;
            
            LANRERIAWebBusinessPartnerMasterInfo objParty = LANRERIAWebServiceStaticData.GetPartyMasterInfo(apiData, info.Party.id, out strSQL);
            
            Dictionary<LANRERIAMiscCharges, FCANBillingSetupRow> dicApplicableChargesAccounts = LANRERIAWebServiceStaticData.GetApplicableBillingSetupAsperMode(apiData, info.CommonInfo.VType, out strSQL);
            List<LANRERIAApplicationClass.CommonAttribute> lstAttribute = null;
            // This default of 2 stays in place when the billing setup has no RoundOff entry or the
            // dictionary is null.
            int nRoundOffDecimals = 2;

            if (dicApplicableChargesAccounts != null && dicApplicableChargesAccounts.ContainsKey(LANRERIAMiscCharges.RoundOff))
                    nRoundOffDecimals = dicApplicableChargesAccounts[LANRERIAMiscCharges.RoundOff].RoundOff.GetHashCode();

            string masterScrCode = string.Empty;
            string salePurchaseScrCode = string.Empty;
            string itemCategoryScrCode = string.Empty;
            string itemBrandScrCode = string.Empty;

            // newAmount is reused as the amount of each row. claimedAmount is the running total of
            // party amounts already posted. claimedAmountTotal is the sum of BillingClaimedAmount
            // over all detail lines.
            double newAmount = 0;
            double claimedAmount = 0;
            double claimedAmountTotal = 0;
            objBalamcingSldger = new LANRERIALedger();            
            // The party ledger built from party and sub-party is posted on the party side and is
            // copied as the contra ledger of every balancing row below.
            LANRERIALedger objPartyGl = GetPartyLedger(apiData, info.Party,info.SubParty, out strSQL);
            claimedAmountTotal = LANRERIAWebGenericUtility.GetItemDetailTotal(info.Detail, ItemEnumGrid.BillingClaimedAmount);

            // The party amount is split per item only when the bill amount is nonzero. Each item's
            // party row gets that item's sales or purchase GL as its contra ledger.
            if(info.BillingInfo.BillAmount != 0)
            {
                foreach (LANRERIAWebDocItemDetail itemDetail in info.Detail)
                {
                    // Items without a sales or purchase GL are skipped, and nothing is added to
                    // claimedAmount for them.
                    objBalamcingSldger = GetSalesPurchaseGL(apiData, info.CommonInfo.VType, info.Party.id, itemDetail, objPartyGl, InvoiceType.Sales, out strSQL);
                    if (objBalamcingSldger == null)
                        continue;

                    // The item whose ID equals the last detail's ID takes the remainder, which
                    // absorbs rounding. For a bill of 100 with claims of 30 and 70: the first item
                    // gets 100 × 30/100 = 30 and the last gets 100 − 30 = 70. An earlier item
                    // sharing the last item's ID would also take this path.
                    if (itemDetail.ID == info.Detail[info.Detail.Count - 1].ID)
                    {
                        newAmount = info.BillingInfo.BillAmount - claimedAmount;
                    }
                    else
                    {
                        if (itemDetail.BillingInfo.ClaimedAmount == 0)
                        {
                            // An item that is not last and has no claimed amount receives the
                            // whole bill amount. With two items where the first claimed 0, the
                            // first gets 100, the last gets 100 − 100 = 0, and the zero check then
                            // skips the last.
                            newAmount = info.BillingInfo.BillAmount;
                        }
                        else
                        {
                            // This is a proportional share. For example, a bill of 200 with a
                            // claim of 25 out of a total of 100 gives 200 × 0.25 = 50.
                            newAmount = info.BillingInfo.BillAmount * (itemDetail.BillingInfo.ClaimedAmount / claimedAmountTotal);
                        }
                    }

                    // A zero share creates no row and leaves claimedAmount unchanged.
                    if (newAmount == 0)
                        continue;

                    claimedAmount += newAmount;

                    // Attributes for the party row are resolved from the party GL's ledger ID and
                    // the item. The same list is passed to GetFinGridRowWith and then written into
                    // the row.
                    lstAttribute = GetCommonAttributeList(apiData, info.CommonInfo.VType, LANRERIAConvert.ToGuid(objPartyGl.Ledger.id), LANRERIAConvert.ToGuid(itemDetail.Item.id), itemDetail, out strSQL, info.CommonInfo.PostingGLLedgerAttributes.Employee);
                    currentRow = GetFinGridRowWith(lstDetailsInfo, objPartyGl, baseCurrID,lstAttribute, (int)FinGridRowType.DETAILS, out nFinGridRowID);
                    currentRow.SetFinGridAmount(nFinGridRowID, DrCrPartyGL, newAmount, curRate, 0);
                    currentRow.Currency.SetValue(baseCurrID.ToString(), baseCurrName);
                    // Cheque number, referral bank and beneficiary are blanked on every row this
                    // method fills.
                    currentRow.ChequeNo = string.Empty;
                    currentRow.ReferalBank = string.Empty;
                    currentRow.Benificiery = string.Empty;
                    currentRow.ContraLedger.CopyFrom(objBalamcingSldger);
                    currentRow.SetCommonAttributeInRow(lstAttribute);
                }
            }
            
            // Second pass: one sales or purchase line per item, on the side opposite the party,
            // with the party GL as contra.
            foreach (LANRERIAWebDocItemDetail itemDetail in info.Detail)
            {
                // Each item starts from the document rate. When fluctuation posting is required
                // and the item links to an invoice detail, that invoice's stored rate is used
                // instead. A zero stored rate falls back to the document rate; for example,
                // document 80 and stored 78 gives 78, while stored 0 gives 80.
                double currRate = curRate;
                if (IsCurrencyFluctuationPostionRequired(apiData, info.CommonInfo.VType, LANRERIAConvert.ToGuid(info.Currency.id), InvoiceType.Sales, out strSQL))
                {
                    Guid invoiceDetailID = LANRERIAConvert.ToGuid(itemDetail.LinkageInfo.DetailID);
                    if (invoiceDetailID != Guid.Empty)
                    {
                        currRate = GetOldConversionRate(apiData, InvoiceType.Sales, invoiceDetailID, out strSQL);
                        if (currRate == 0)
                            currRate = curRate;
                    }
                }
                objBalamcingSldger = GetSalesPurchaseGL(apiData, info.CommonInfo.VType, info.Party.id, itemDetail, objPartyGl, InvoiceType.Sales, out strSQL);

                // These lists grow before the null-ledger skip, so every item adds a quoted GUID
                // followed by a comma. Two items give a string such as 'g1','g2', with a trailing
                // comma.
                masterScrCode += "'" + LANRERIAConvert.ToGuid(itemDetail.ItemSDAttributes.Attribute1.id) + "'" + ",";
                salePurchaseScrCode += "'" + LANRERIAConvert.ToGuid(itemDetail.ItemSDAttributes.Attribute2.id) + "'" + ",";
                itemCategoryScrCode += "'" + LANRERIAConvert.ToGuid(itemDetail.ItemSDAttributes.Attribute3.id) + "'" + ",";
                itemBrandScrCode += "'" + LANRERIAConvert.ToGuid(itemDetail.ItemSDAttributes.Attribute4.id) + "'" + ",";

                if (objBalamcingSldger == null)
                    continue;

                // The item value is requested tax-inclusive.
                newAmount = GetSalePurchaseValue(apiData, info.CommonInfo.VType, itemDetail, info.BillingInfo, out strSQL,  LANRERIATaxInclusiveExclusive.Inclusive);

                // Voucher type value 139 is handled the same way as SalesInvoice here and in the
                // tax pass.
                if (info.CommonInfo.VType == LANRERIAMenuMaster.SalesInvoice || (int)info.CommonInfo.VType == 139)
                {                    
                    double provisionalInvoiceAmount = 0;
                    foreach (LANRERIAWebProvisionalExpenseInfo provisionalInfo in info.ProvisionalExpenseList)
                    {
                        // The net provisional amount is the sum of credits minus debits. It is
                        // then divided by this item's rate, so it is recomputed for each item.
                        provisionalInvoiceAmount += provisionalInfo.CreditAmount - provisionalInfo.DebitAmount;
                    }
                    provisionalInvoiceAmount = provisionalInvoiceAmount / currRate;
                    if (provisionalInvoiceAmount != 0 && (info.BillingInfo.SaleValue != 0))
                    {
                        // The provisional amount is spread by the item's share of SaleValue. For
                        // example, credits of 500 and debits of 100 give 400; at rate 80 that is
                        // 5; an item worth 300 of a sale value of 1000 then adds 1.5. The
                        // SaleValue check above keeps this division off zero.
                        newAmount += (itemDetail.Amount / info.BillingInfo.SaleValue) * provisionalInvoiceAmount;
                    }
                }

                if (newAmount == 0)
                    continue;

                lstAttribute = GetCommonAttributeList(apiData, info.CommonInfo.VType, LANRERIAConvert.ToGuid(objBalamcingSldger.Ledger.id), LANRERIAConvert.ToGuid(itemDetail.Item.id), itemDetail, out strSQL, info.CommonInfo.PostingGLLedgerAttributes.Employee);
                currentRow = GetFinGridRowWith(lstDetailsInfo, objBalamcingSldger, baseCurrID, lstAttribute,(int)FinGridRowType.DETAILS, out nFinGridRowID);
                // Unlike the other rows, this one passes newAmount × currRate as the last
                // argument. For example, 100 at rate 80 gives 8000.
                currentRow.SetFinGridAmount(nFinGridRowID, LANRERIAConvert.ReverseDebitCredit(DrCrPartyGL), newAmount,currRate, newAmount * currRate);
                currentRow.Currency.SetValue(baseCurrID.ToString(), baseCurrName);
                currentRow.ChequeNo = string.Empty;
                currentRow.ReferalBank = string.Empty;
                currentRow.Benificiery = string.Empty;
                currentRow.ContraLedger.CopyFrom(objPartyGl);

                currentRow.SetCommonAttributeInRow(lstAttribute);
            }

            // Third pass: for every item and every configured charge that has its own ledger,
            // except RoundOff, the item's charge amount is posted to that charge's posting ledger.
            foreach (LANRERIAWebDocItemDetail itemDetail in info.Detail)
            {
                foreach (LANRERIAMiscCharges charges in dicApplicableChargesAccounts.Keys)
                {
                    if (dicApplicableChargesAccounts[charges].SeperateLedger != LANRERIAYesNo.Yes || charges == LANRERIAMiscCharges.RoundOff)
                        continue;

                    newAmount = itemDetail.BillingInfo.GetAmount(charges);
                    if (newAmount == 0)
                        continue;

                    lstAttribute = GetCommonAttributeList(apiData, info.CommonInfo.VType, LANRERIAConvert.ToGuid(dicApplicableChargesAccounts[charges].PostingLedger.Ledger.id), LANRERIAConvert.ToGuid(itemDetail.Item.id), itemDetail, out strSQL, info.CommonInfo.PostingGLLedgerAttributes.Employee);
                    currentRow = GetFinGridRowWith(lstDetailsInfo, dicApplicableChargesAccounts[charges].PostingLedger, baseCurrID, lstAttribute,
                                                            (int)FinGridRowType.DETAILS, out nFinGridRowID);
                    // Charge rows use the document rate curRate, not the per-item rate from the
                    // second pass.
                    currentRow.SetFinGridAmount(nFinGridRowID, LANRERIAConvert.ReverseDebitCredit(DrCrPartyGL), newAmount, curRate, 0);
                    currentRow.Currency.SetValue(baseCurrID.ToString(), baseCurrName);
                    currentRow.ChequeNo = string.Empty;
                    currentRow.ReferalBank = string.Empty;
                    currentRow.Benificiery = string.Empty;
                    currentRow.ContraLedger.CopyFrom(objPartyGl);
                    currentRow.SetCommonAttributeInRow(lstAttribute);
                }
            }

            foreach (LANRERIAWebDocItemDetail itemDetail in info.Detail)
            {
                object selTax = itemDetail.BillingInfo.TaxCode.id;

                // Items without a valid tax code GUID or with zero tax are skipped, and so are tax
                // codes that the master lookup cannot find.
                if (!LANRERIAValidateData.IsValidGUID(selTax) || itemDetail.BillingInfo.TaxAmount == 0)
                    continue;
                LANRERIAWebTaxCodeMasterInfo taxcodeInfo = LANRERIAWebServiceStaticData.GetTaxcodeMasterInfo(apiData, LANRERIAConvert.ToString(selTax), out strSQL);
                if (taxcodeInfo == null)
                    continue;

                // The three passes map 1 to IGST, 2 to CGST and 3 to SGST. Each pass takes its GL
                // and SL from ItemDetailProcess and its amount from BillingInfo.
                for (int nTaxCode = 1; nTaxCode <= 3; nTaxCode++)
                {
                    objBalamcingSldger = new LANRERIALedger();
                    double taxAmount = 0;
                    if (nTaxCode == 1)
                    {
                        objBalamcingSldger.CopyFrom(itemDetail.ItemDetailProcess.IGSTGL, itemDetail.ItemDetailProcess.IGSTSL);
                        taxAmount = itemDetail.BillingInfo.IGSTAmount;
                    }
                    else if (nTaxCode == 2)
                    {
                        objBalamcingSldger.CopyFrom(itemDetail.ItemDetailProcess.CGSTGL, itemDetail.ItemDetailProcess.CGSTSL);
                        taxAmount = itemDetail.BillingInfo.CGSTAmount;
                    }
                    else if (nTaxCode == 3)
                    {
                        objBalamcingSldger.CopyFrom(itemDetail.ItemDetailProcess.SGSTGL, itemDetail.ItemDetailProcess.SGSTSL);
                        taxAmount = itemDetail.BillingInfo.SGSTAmount;
                    }

                    if ((int)info.CommonInfo.VType == 139 || info.CommonInfo.VType == LANRERIAMenuMaster.SalesInvoice) //for delivery and inovice take from itemmatser
                    {
                        // For these voucher types, an item flagged ReverseInputNotApplicable in
                        // the item master has its tax posted to its sales or purchase GL instead
                        // of the tax ledger.
                        if (LANRERIAWebServiceStaticData.GetItemMasterInfo(apiData, itemDetail.Item.id, out strSQL).Properties.ReverseInputNotApplicable)
                        {
                            objBalamcingSldger = GetSalesPurchaseGL(apiData, info.CommonInfo.VType, info.Party.id, itemDetail, objPartyGl, InvoiceType.Sales, out strSQL);
                        }
                    }

                    // A component with zero tax or a ledger without an ID produces no row.
                    if (taxAmount == 0 || LANRERIAConvert.ToGuid(objBalamcingSldger.Ledger.id) == Guid.Empty)
                        continue;

                    lstAttribute = GetCommonAttributeList(apiData, info.CommonInfo.VType, LANRERIAConvert.ToGuid(objBalamcingSldger.Ledger.id), LANRERIAConvert.ToGuid(itemDetail.Item.id), itemDetail, out strSQL, info.CommonInfo.PostingGLLedgerAttributes.Employee);
                    // Tax rows always use the division base currency and a rate of 1, whatever
                    // currency the document carries.
                    currentRow = GetFinGridRowWith(lstDetailsInfo, objBalamcingSldger, LANRERIAConvert.ToGuid(objDivSetup.General.BaseCurrencyID), lstAttribute,
                                                                        (int)FinGridRowType.DETAILS, out nFinGridRowID);
                    currentRow.SetFinGridAmount(nFinGridRowID, LANRERIAConvert.ReverseDebitCredit(DrCrPartyGL), taxAmount,1, 0);
                    currentRow.Currency.SetValue(objDivSetup.General.BaseCurrencyID, objDivSetup.General.BaseCurrencyName);
                    currentRow.ChequeNo = string.Empty;
                    currentRow.ReferalBank = string.Empty;
                    currentRow.Benificiery = string.Empty;
                    currentRow.ContraLedger.CopyFrom(objPartyGl);
                    currentRow.SetCommonAttributeInRow(lstAttribute);
                }
            }

            objBalamcingSldger = new LANRERIALedger();
            // The round-off ledger is copied even when no round-off row follows.
            objBalamcingSldger.CopyFrom(dicDefaultLedgers[LANRERIADefaultLedger.RoundOff]);
            //Update round off amount
            if (info.BillingInfo.RoundOffValue != 0)
            {
                // This overload takes no attribute list, so no attributes are set on the round-off
                // row.
                currentRow = GetFinGridRowWith(lstDetailsInfo,objBalamcingSldger, baseCurrID,(int)FinGridRowType.DETAILS, out nFinGridRowID);
                currentRow.SetFinGridAmount(nFinGridRowID, LANRERIAConvert.ReverseDebitCredit(DrCrPartyGL), info.BillingInfo.RoundOffValue, curRate, 0);
                currentRow.Currency.SetValue(baseCurrID.ToString(), baseCurrName);
                // The narration combines the row's side with RoundOffValue converted by
                // ToBaseCurrency at curRate.
                currentRow.Narration = "Round Off " + currentRow.DebitCredit.ToString() + " by " + LANRERIAConvert.ToBaseCurrency(info.BillingInfo.RoundOffValue,curRate).ToString();
                currentRow.ChequeNo = string.Empty;
                currentRow.ReferalBank = string.Empty;
                currentRow.Benificiery = string.Empty;
                currentRow.ContraLedger.CopyFrom(objPartyGl);
            }

            // The cost of goods pair is posted only when the voucher type is integrated with
            // finance.
            if (LANRERIAWebGenericUtility.IsIntegratedWithFinance(apiData, info.CommonInfo.VType, out strSQL))
            {
                double itemCost = 0;
                double convDiff = 0;
                foreach (LANRERIAWebDocItemDetail itemDetail in info.Detail)
                {
                    // The cost is stock quantity times cost price; for example, 4 × 12.5 = 50. A
                    // zero result skips the item.
                    itemCost = itemDetail.StkQty * itemDetail.ItemCostPrice;

                    // convDiff is reset for each item and never changes, so both cost rows pass 0.
                    convDiff = 0;

                    if (itemCost == 0)
                        continue;

                    objBalamcingSldger = new LANRERIALedger();
                    // The default inventory cost account goes on the party side.
                    objBalamcingSldger.CopyFrom(dicDefaultLedgers[LANRERIADefaultLedger.InventoryCostAccount]);

                    lstAttribute = GetCommonAttributeList(apiData, info.CommonInfo.VType, LANRERIAConvert.ToGuid(objBalamcingSldger.Ledger.id), LANRERIAConvert.ToGuid(itemDetail.Item.id), itemDetail, out strSQL, info.CommonInfo.PostingGLLedgerAttributes.Employee);
                    currentRow = GetFinGridRowWith(lstDetailsInfo, objBalamcingSldger, baseCurrID, lstAttribute,
                                                                    (int)FinGridRowType.DETAILS, out nFinGridRowID);
                    currentRow.SetFinGridAmount(nFinGridRowID, DrCrPartyGL, itemCost, curRate, convDiff);
                    currentRow.Currency.SetValue(baseCurrID.ToString(), baseCurrName);
                    currentRow.ChequeNo = string.Empty;
                    currentRow.ReferalBank = string.Empty;
                    currentRow.Benificiery = string.Empty;
                    currentRow.ContraLedger.CopyFrom(objPartyGl);
                    currentRow.SetCommonAttributeInRow(lstAttribute);

                    objBalamcingSldger = new LANRERIALedger();
                    // The item's own inventory GL and SL go on the opposite side with the same
                    // itemCost, so the two rows balance each other.
                    objBalamcingSldger.CopyFrom(itemDetail.LineLevelPostingGL.InventoryGL, itemDetail.LineLevelPostingGL.InventorySL);
                    lstAttribute = GetCommonAttributeList(apiData, info.CommonInfo.VType, LANRERIAConvert.ToGuid(objBalamcingSldger.Ledger.id), LANRERIAConvert.ToGuid(itemDetail.Item.id), itemDetail, out strSQL, info.CommonInfo.PostingGLLedgerAttributes.Employee);
                    currentRow = GetFinGridRowWith(lstDetailsInfo, objBalamcingSldger, baseCurrID, lstAttribute, (int)FinGridRowType.DETAILS, out nFinGridRowID);
                    currentRow.SetFinGridAmount(nFinGridRowID, LANRERIAConvert.ReverseDebitCredit(DrCrPartyGL), itemCost, curRate, convDiff);
                    currentRow.Currency.SetValue(baseCurrID.ToString(), baseCurrName);
                    currentRow.ChequeNo = string.Empty;
                    currentRow.ReferalBank = string.Empty;
                    currentRow.Benificiery = string.Empty;
                    currentRow.ContraLedger.CopyFrom(objPartyGl);
                    currentRow.SetCommonAttributeInRow(lstAttribute);
                }
            }


            // Provisional expense rows are added to the same list. This is the only lookup near
            // the end whose strSQL is checked before finalizing.
            SaveFinancialPosting_ProvisionalExpense(apiData, info.ProvisionalExpenseList,
                                                    baseCurrID, baseCurrName, curRate, objPartyGl, lstDetailsInfo, out strSQL);
            if (!string.IsNullOrWhiteSpace(strSQL))
                return new LANRERIAServiceRetObject(LANRERIAServiceError.SERVICE_WEB_EXCEPTION, strSQL);

            // The grid, the common info, the caller's set-data list and the duty drawback value
            // all go to FinalizePostingGrid, and its result is returned.
            return FinalizePostingGrid(apiData, info.CommonInfo, lstDetailsInfo, lstSetData, info.LogisticInfo.DutyDrawBack);
        }

        /// <summary>
        /// Posts a POS order's advance: tender rows on the debit side and one credit row for the
        /// advance amount. The method returns no-posting when there are no tenders, the advance is
        /// zero, or tender input is not enabled.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveFinancialPosting_POSOrder(APIExtendedData apiData, LANRERIAWebPOSOrderInfo info, List<SetDataInfo> lstSetData)
        {
            if (info.TenderDetail == null || info.TenderDetail.Count == 0 || info.AdvanceAmount == 0)
                return new LANRERIAServiceRetObject(LANRERIAServiceError.RSN_NO_POSTING_DATA_MENU_WISE, "");

            string strSQL = string.Empty;
            FCANDocumentSetupForUse objOptions = LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, info.CommonInfo.VType, out strSQL);
            if (objOptions.InputTender != LANRERIAYesNo.Yes)
                return new LANRERIAServiceRetObject(LANRERIAServiceError.RSN_NO_POSTING_DATA_MENU_WISE, "");

            LANRERIAServiceRetObject objRetMsg = new LANRERIAServiceRetObject(LANRERIAServiceError.SERVICE_WEB_EXCEPTION, "Error");
            FCANCompanyDivisionSetup objDivSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strSQL);
            if (!string.IsNullOrWhiteSpace(strSQL))
                return new LANRERIAServiceRetObject(LANRERIAServiceError.SERVICE_WEB_EXCEPTION, strSQL);
            Dictionary<LANRERIADefaultLedger, LANRERIALedger> objDefaultLedgers = LANRERIAWebServiceStaticData.GetDefaultAccount(apiData, out strSQL);

            List<FinPostingInfo> lstDetailsInfo = new List<FinPostingInfo>();
            FinPostingInfo currentRow = null;

            Guid baseCurrID = LANRERIAConvert.ToGuid(objDivSetup.General.BaseCurrencyID);
            string baseCurrName = objDivSetup.General.BaseCurrencyName;
            double curRate = info.ConvRate != 0 ? info.ConvRate : 1;

            //If not base Currency
            if (LANRERIAValidateData.IsValidGUID(info.Currency.id))
            {
                baseCurrID = LANRERIAConvert.ToGuid(info.Currency.id);
                baseCurrName = info.Currency.name;
            }

            int nFinGridRowID = -1;
            // The party side is fixed to Credit here, so the tenders receive the reverse side,
            // Debit.
            LANRERIADebitCreditMode DrCrPartyGL = LANRERIADebitCreditMode.Credit;

            LANRERIALedger objPartyGl = GetPartyLedger(apiData, info.Party,info.SubParty, out strSQL);
            
            // When the POSAdvance default ledger has a valid ID, it replaces the party ledger,
            // with a null sub-ledger. The indexer throws if POSAdvance is absent from the
            // dictionary.
            if (LANRERIAValidateData.IsValidGUID(objDefaultLedgers[LANRERIADefaultLedger.POSAdvance].Ledger.id))
            {
                objPartyGl.CopyFrom(objDefaultLedgers[LANRERIADefaultLedger.POSAdvance].Ledger, null);
            }

            // SaveTenderPosting appends the tender rows to lstDetailsInfo. The currency is passed
            // as an IDName built from the resolved currency.
            double totalAmount = SaveTenderPosting(apiData,info.TenderDetail, LANRERIAConvert.ReverseDebitCredit(DrCrPartyGL), new IDName(baseCurrID.ToString(), baseCurrName), info.Party,info.SubParty, curRate,
                                                                                        lstDetailsInfo);

            currentRow = GetFinGridRowWith(lstDetailsInfo, objPartyGl, baseCurrID, (int)FinGridRowType.DETAILS, out nFinGridRowID);
            // A single row holds the full advance, converted at curRate.
            currentRow.SetFinGridAmount(nFinGridRowID, DrCrPartyGL, info.AdvanceAmount, curRate, 0);
            // When a ledger attribute index exists for POS orders on this ledger, that attribute
            // is set to the order's ID and combined voucher number. An index of 0 leaves the
            // attributes untouched.
            int attributeIdx = FWDataFunctions.GetLedgerAttributeIndex(apiData, LANRERIADocumentBased.POSOrder, LANRERIAConvert.ToGuid(objPartyGl.Ledger.id), out strSQL);
            if (attributeIdx != 0)
            {
                currentRow.LedgerAttributes.SetAttribute(attributeIdx, new IDName(info.CommonInfo.ID, info.CommonInfo.VNo.CombineVoucherNumber));
            }
            currentRow.Currency.SetValue(baseCurrID.ToString(), baseCurrName);
            // The advance row's contra ledger is a fresh, empty ledger.
            currentRow.ContraLedger = new LANRERIALedger();

            return FinalizePostingGrid(apiData, info.CommonInfo, lstDetailsInfo, lstSetData, info.LogisticInfo.DutyDrawBack);
        }

        /// <summary>
        /// Posts a branch issue request's advance in the same pattern as the POS order. The party
        /// side comes from the voucher type, and the party ledger is replaced by PartyTenderLedger
        /// when that default has a valid ID.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveFinancialPosting_BranchIssueRequest(APIExtendedData apiData, LANRERIAWebBranchIssueRequestInfo info, List<SetDataInfo> lstSetData)
        {
            if (info.TenderDetail == null || info.TenderDetail.Count == 0 || info.Advance == 0)
                return new LANRERIAServiceRetObject(LANRERIAServiceError.RSN_NO_POSTING_DATA_MENU_WISE, "");

            string strSQL = string.Empty;
            FCANDocumentSetupForUse objOptions = LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, info.CommonInfo.VType, out strSQL);
            if (objOptions.InputTender != LANRERIAYesNo.Yes)
                return new LANRERIAServiceRetObject(LANRERIAServiceError.RSN_NO_POSTING_DATA_MENU_WISE, "");

            LANRERIAServiceRetObject objRetMsg = new LANRERIAServiceRetObject(LANRERIAServiceError.SERVICE_WEB_EXCEPTION, "Error");
            FCANCompanyDivisionSetup objDivSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strSQL);
            if (!string.IsNullOrWhiteSpace(strSQL))
                return new LANRERIAServiceRetObject(LANRERIAServiceError.SERVICE_WEB_EXCEPTION, strSQL);
            Dictionary<LANRERIADefaultLedger, LANRERIALedger> objDefaultLedgers = LANRERIAWebServiceStaticData.GetDefaultAccount(apiData, out strSQL);

            List<FinPostingInfo> lstDetailsInfo = new List<FinPostingInfo>();
            FinPostingInfo currentRow = null;

            Guid baseCurrID = LANRERIAConvert.ToGuid(objDivSetup.General.BaseCurrencyID);
            string baseCurrName = objDivSetup.General.BaseCurrencyName;
            double curRate = info.ConvRate != 0 ? info.ConvRate : 1;

            //If not base Currency
            if (LANRERIAValidateData.IsValidGUID(info.Currency.id))
            {
                baseCurrID = LANRERIAConvert.ToGuid(info.Currency.id);
                baseCurrName = info.Currency.name;
            }

            int nFinGridRowID = -1;
            LANRERIADebitCreditMode DrCrPartyGL = LANRERIAConvert.GetPartyDebitCreditForInventoryVouchers(info.CommonInfo.VType);

            LANRERIALedger objPartyGl = GetPartyLedger(apiData, info.Party, info.SubParty, out strSQL);

            if (LANRERIAValidateData.IsValidGUID(objDefaultLedgers[LANRERIADefaultLedger.PartyTenderLedger].Ledger.id))
            {
                objPartyGl.CopyFrom(objDefaultLedgers[LANRERIADefaultLedger.PartyTenderLedger].Ledger, null);
            }

            double totalAmount = SaveTenderPosting(apiData,info.TenderDetail, LANRERIAConvert.ReverseDebitCredit(DrCrPartyGL), new IDName(baseCurrID.ToString(), baseCurrName), info.Party,info.SubParty, curRate,
                                                                                        lstDetailsInfo);

            currentRow = GetFinGridRowWith(lstDetailsInfo, objPartyGl, baseCurrID, (int)FinGridRowType.DETAILS, out nFinGridRowID);
            // The advance amount is posted on the party side, and SaveTenderPosting above has
            // already placed the tenders on the opposite side.
            currentRow.SetFinGridAmount(nFinGridRowID,DrCrPartyGL, info.Advance, curRate, 0);
            currentRow.Currency.SetValue(baseCurrID.ToString(), baseCurrName);
            currentRow.ContraLedger = new LANRERIALedger();

            return FinalizePostingGrid(apiData, info.CommonInfo, lstDetailsInfo, lstSetData,info.LogisticInfo.DutyDrawBack);
        }

        /// <summary>
        /// Posts a two-line vehicle expense voucher. DebitGL is debited and CashBankGL is credited
        /// for TotalCost, and each row names the other's ledger as contra. Posting must be enabled
        /// and both GL IDs must be valid GUIDs; otherwise a no-posting result is returned.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveFinancialPosting_VehicleExpenseVoucher(APIExtendedData apiData, LANRERIAWebVehicleExpenseInfo info, List<SetDataInfo> lstSetData)
        {
            string sqlStatement = string.Empty;
            FCANDocumentSetupForUse objOptions = LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, info.CommonInfo.VType, out sqlStatement);
            if (objOptions.PostFinancialsForInventory != LANRERIAYesNo.Yes)
                return new LANRERIAServiceRetObject(LANRERIAServiceError.RSN_NO_POSTING_DATA_MENU_WISE, "");

            if (!LANRERIAValidateData.IsValidGUID(info.DebitGL.id) || !LANRERIAValidateData.IsValidGUID(info.CashBankGL.id))
                return new LANRERIAServiceRetObject(LANRERIAServiceError.RSN_NO_POSTING_DATA_MENU_WISE, "");
            
            LANRERIAServiceRetObject objRetMsg = new LANRERIAServiceRetObject(LANRERIAServiceError.SERVICE_WEB_EXCEPTION, "Error");
            FCANCompanyDivisionSetup objDivSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData,out sqlStatement);
            if (!string.IsNullOrWhiteSpace(sqlStatement))
                return new LANRERIAServiceRetObject(LANRERIAServiceError.SERVICE_WEB_EXCEPTION, sqlStatement);

            List<FinPostingInfo> lstDetailsInfo = new List<FinPostingInfo>();
            FinPostingInfo currentRow = null;

            Guid baseCurrID = LANRERIAConvert.ToGuid(objDivSetup.General.BaseCurrencyID);
            string baseCurrName = objDivSetup.General.BaseCurrencyName;
            // The rate is fixed at 1 and the currency is always the division base currency.
            double curRate = 1;

            int nFinGridRowID = -1;

            LANRERIALedger debitGL = new LANRERIALedger();
            debitGL.CopyFrom(info.DebitGL, info.DebitSL);

            LANRERIALedger cashBankGL = new LANRERIALedger();
            cashBankGL.CopyFrom(info.CashBankGL, info.CashBankSL);
            
            //Debit Ledger
            currentRow = GetFinGridRowWith(lstDetailsInfo, debitGL, baseCurrID, (int)FinGridRowType.DETAILS, out nFinGridRowID);
            currentRow.SetFinGridAmount(nFinGridRowID, LANRERIADebitCreditMode.Debit,info.TotalCost , curRate, 0);
            currentRow.Currency.SetValue(baseCurrID.ToString(), baseCurrName);
            // The contra is assigned as this same ledger object rather than filled through
            // CopyFrom, so the row refers to cashBankGL itself.
            currentRow.ContraLedger = cashBankGL;

            //Credit Cash Bank
            currentRow = GetFinGridRowWith(lstDetailsInfo, cashBankGL, baseCurrID, (int)FinGridRowType.DETAILS, out nFinGridRowID);
            currentRow.SetFinGridAmount(nFinGridRowID, LANRERIADebitCreditMode.Credit, info.TotalCost, curRate, 0);
            currentRow.Currency.SetValue(baseCurrID.ToString(), baseCurrName);
            currentRow.ContraLedger = debitGL;

            // An empty string is passed as the duty drawback value.
            return FinalizePostingGrid(apiData, info.CommonInfo, lstDetailsInfo, lstSetData, "");
        }
    }
}
