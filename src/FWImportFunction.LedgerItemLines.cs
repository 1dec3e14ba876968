/*
 * Turns one spreadsheet row of a document import into a detail line, either a ledger line or an
 * item material line. Both methods first load the company division setup and return null if that
 * reports an error. They then read cells through GetValue, using the mapping dictionary keyed by
 * the grid enum's integer value as a string, and resolve master-record references through GetID by
 * master type. IDs the caller has already resolved arrive in LedgerInfoInput or ItemInfoInput
 * rather than being read from the row. The ledger method gathers every GetID error into its out
 * string, while the item method fills invalid posting accounts from the item's own settings and
 * can write a derived amount back into the row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using LANRERIAIntUtility;

namespace SyreZa
{
    internal static partial class FWImportFunction
    {
        #region LedgerOperations

        #region LedgerGrid
        /// <summary>
        /// Builds one ledger line from importRow. It returns null only when the company division
        /// setup cannot be read. Otherwise it always returns a filled line, even when some master
        /// lookups failed, so callers must check strErrorInfo as well as the return value. Amounts,
        /// narration, cheque and voucher fields are converted straight from mapped cells. Ledger,
        /// sub-ledger, party, sub-party, branch and division come from LedgerInfoInput.
        /// </summary>
        internal static LANRERIAWebDocLedgerDetail GetLedgerDetail(APIExtendedData apiData, LANRERIAMenuMaster VType, 
            DataRow importRow, Dictionary<string, string> dicExcelColumnMapping,
            FCANDocumentSetupForUse DocumentSetup, LANRERIAInputFor_GetLedgerInfo LedgerInfoInput, InvoiceType MultiPartType,
            double ConvRate, double Progressive, int GSTType, out string strErrorInfo)
        {
            strErrorInfo = "";
            // The setup is fetched first because the currency default further down needs its base
            // currency ID. On failure its error message stays in strErrorInfo for the caller.
            var CompanyDivisionSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return null;
            }

            LANRERIAWebDocLedgerDetail LineDetail = new LANRERIAWebDocLedgerDetail();
            // A fresh GUID string on each call gives every imported line its own ID, so importing
            // the same row twice yields two lines with different IDs.
            LineDetail.ID = System.Guid.NewGuid().ToString();
            LineDetail.Ledger.id = LedgerInfoInput.LedgerID;
            // Each cell is found by turning the grid enum's integer value into a string key. The
            // DCType cell goes through ToInt32 and is cast to LANRERIADebitCreditMode, so the mode
            // comes from the cell's numeric value, and a C# enum cast also accepts integers that
            // match no named member.
            LineDetail.DebitCredit = (LANRERIADebitCreditMode)LANRERIAConvert.ToInt32(GetValue(importRow, dicExcelColumnMapping, ((int)LedgerEnumGridInt.DCType).ToString()));
            LineDetail.DebitAmount = LANRERIAConvert.ToDouble(GetValue(importRow, dicExcelColumnMapping, ((int)LedgerEnumGridInt.DebitAmount).ToString()));
            LineDetail.CreditAmount = LANRERIAConvert.ToDouble(GetValue(importRow, dicExcelColumnMapping, ((int)LedgerEnumGridInt.CreditAmount).ToString()));
            LineDetail.FCAmount = LANRERIAConvert.ToDouble(GetValue(importRow, dicExcelColumnMapping, ((int)LedgerEnumGridInt.FCAmount).ToString()));
            LineDetail.Narration = LANRERIAConvert.ToString(GetValue(importRow, dicExcelColumnMapping, ((int)LedgerEnumGridInt.LineNarration).ToString()));
            // These IDs were resolved by the caller and are set as given, with no lookup here.
            LineDetail.SubLedger.SetValue(LedgerInfoInput.SubLedgerID);
            LineDetail.Party.SetValue(LedgerInfoInput.PartyID);
            LineDetail.SubParty.SetValue(LedgerInfoInput.SubPartyID);
            // Each GetID call below writes strErrorInfo again, so LookupErr collects their errors
            // and the out value returns them all.
            string LookupErr = "";
            LineDetail.Salesman.SetValue(GetID(apiData, LANRERIAMenuMaster.General_Employee, GetValue(importRow, dicExcelColumnMapping, ((int)LedgerEnumGridInt.Salesman).ToString()), out strErrorInfo)); LookupErr += strErrorInfo + " ";
            // The same Salesman cell is looked up a second time to fill the line's employee
            // attribute, so one bad salesman value adds its error message to LookupErr twice.
            LineDetail.Attribute.Employee.SetValue(GetID(apiData, LANRERIAMenuMaster.General_Employee, GetValue(importRow, dicExcelColumnMapping, ((int)LedgerEnumGridInt.Salesman).ToString()), out strErrorInfo)); LookupErr += strErrorInfo + " ";
            // Attribute1 to Attribute10 each resolve their own cell against the ledger attribute
            // master and append their message, empty or not, to LookupErr.
            LineDetail.Attribute.Attribute1.SetValue(GetID(apiData, LANRERIAMenuMaster.Setup_LedgerAttribute, GetValue(importRow, dicExcelColumnMapping, ((int)LedgerEnumGridInt.Attribute1).ToString()), out strErrorInfo)); LookupErr += strErrorInfo + " ";
            LineDetail.Attribute.Attribute2.SetValue(GetID(apiData, LANRERIAMenuMaster.Setup_LedgerAttribute, GetValue(importRow, dicExcelColumnMapping, ((int)LedgerEnumGridInt.Attribute2).ToString()), out strErrorInfo)); LookupErr += strErrorInfo + " ";
            LineDetail.Attribute.Attribute3.SetValue(GetID(apiData, LANRERIAMenuMaster.Setup_LedgerAttribute, GetValue(importRow, dicExcelColumnMapping, ((int)LedgerEnumGridInt.Attribute3).ToString()), out strErrorInfo)); LookupErr += strErrorInfo + " ";
            LineDetail.Attribute.Attribute4.SetValue(GetID(apiData, LANRERIAMenuMaster.Setup_LedgerAttribute, GetValue(importRow, dicExcelColumnMapping, ((int)LedgerEnumGridInt.Attribute4).ToString()), out strErrorInfo)); LookupErr += strErrorInfo + " ";
            LineDetail.Attribute.Attribute5.SetValue(GetID(apiData, LANRERIAMenuMaster.Setup_LedgerAttribute, GetValue(importRow, dicExcelColumnMapping, ((int)LedgerEnumGridInt.Attribute5).ToString()), out strErrorInfo)); LookupErr += strErrorInfo + " ";
            LineDetail.Attribute.Attribute6.SetValue(GetID(apiData, LANRERIAMenuMaster.Setup_LedgerAttribute, GetValue(importRow, dicExcelColumnMapping, ((int)LedgerEnumGridInt.Attribute6).ToString()), out strErrorInfo)); LookupErr += strErrorInfo + " ";
            LineDetail.Attribute.Attribute7.SetValue(GetID(apiData, LANRERIAMenuMaster.Setup_LedgerAttribute, GetValue(importRow, dicExcelColumnMapping, ((int)LedgerEnumGridInt.Attribute7).ToString()), out strErrorInfo)); LookupErr += strErrorInfo + " ";
            LineDetail.Attribute.Attribute8.SetValue(GetID(apiData, LANRERIAMenuMaster.Setup_LedgerAttribute, GetValue(importRow, dicExcelColumnMapping, ((int)LedgerEnumGridInt.Attribute8).ToString()), out strErrorInfo)); LookupErr += strErrorInfo + " ";
            LineDetail.Attribute.Attribute9.SetValue(GetID(apiData, LANRERIAMenuMaster.Setup_LedgerAttribute, GetValue(importRow, dicExcelColumnMapping, ((int)LedgerEnumGridInt.Attribute9).ToString()), out strErrorInfo)); LookupErr += strErrorInfo + " ";
            LineDetail.Attribute.Attribute10.SetValue(GetID(apiData, LANRERIAMenuMaster.Setup_LedgerAttribute, GetValue(importRow, dicExcelColumnMapping, ((int)LedgerEnumGridInt.Attribute10).ToString()), out strErrorInfo)); LookupErr += strErrorInfo + " ";
            // Reversal branch and division take the caller's branch and division IDs, not any cell
            // of the row.
            LineDetail.ReversalBranch.SetValue(LedgerInfoInput.BranchID);
            LineDetail.ReversalDivision.SetValue(LedgerInfoInput.DivisionID);
            // The currency lookup must run before the base-currency default below, which tests the
            // ID it sets here.
            LineDetail.Currency.SetValue(GetID(apiData, LANRERIAMenuMaster.Setup_Currency, GetValue(importRow, dicExcelColumnMapping, ((int)LedgerEnumGridInt.FCCode).ToString()), out strErrorInfo)); LookupErr += strErrorInfo + " ";
            LineDetail.ConversionRate = LANRERIAConvert.ToDouble(GetValue(importRow, dicExcelColumnMapping, ((int)LedgerEnumGridInt.ConversionRate).ToString()));
            // A line without its own currency and rate is in the base currency at the caller's rate.
            if (!LANRERIAValidateData.IsValidGUID(LineDetail.Currency.id)) LineDetail.Currency.id = CompanyDivisionSetup.General.BaseCurrencyID;
            // Only an exact 0 triggers the default. For example, a rate cell that converts to 0
            // with ConvRate 75 gives 75, a cell holding 80 keeps 80, and a negative rate from the
            // sheet is kept as is.
            if (LineDetail.ConversionRate == 0) LineDetail.ConversionRate = ConvRate;
            // TDS section, TDS ledger and TDS sub-ledger resolve against three different masters,
            // and each appends its message to LookupErr.
            LineDetail.TDSInfo.Section.SetValue(GetID(apiData, LANRERIAMenuMaster.TaxInit_TDSSection, GetValue(importRow, dicExcelColumnMapping, ((int)LedgerEnumGridInt.TDSSection).ToString()), out strErrorInfo)); LookupErr += strErrorInfo + " ";
            LineDetail.TDSInfo.TDSLedger.SetValue(GetID(apiData, LANRERIAMenuMaster.Setup_Ledger, GetValue(importRow, dicExcelColumnMapping, ((int)LedgerEnumGridInt.TDSLedger).ToString()), out strErrorInfo)); LookupErr += strErrorInfo + " ";
            LineDetail.TDSInfo.TDSSubLedger.SetValue(GetID(apiData, LANRERIAMenuMaster.Setup_SubLedger, GetValue(importRow, dicExcelColumnMapping, ((int)LedgerEnumGridInt.TDSSubLedger).ToString()), out strErrorInfo)); LookupErr += strErrorInfo + " ";
            // The TDS amounts and rates are copied from the sheet as given. Nothing here
            // recomputes them or checks them against each other, so TotalTDS is not derived from
            // TDSAmount, SurchargeAmount, EDUAmount and CessAmount.
            LineDetail.TDSInfo.GrossAmount = LANRERIAConvert.ToDouble(GetValue(importRow, dicExcelColumnMapping, ((int)LedgerEnumGridInt.TDSGrossAmount).ToString()));
            LineDetail.TDSInfo.Advance = LANRERIAConvert.ToDouble(GetValue(importRow, dicExcelColumnMapping, ((int)LedgerEnumGridInt.TDSAdvance).ToString()));
            LineDetail.TDSInfo.TDSNetAmount = LANRERIAConvert.ToDouble(GetValue(importRow, dicExcelColumnMapping, ((int)LedgerEnumGridInt.TDSNetAmount).ToString()));
            LineDetail.TDSInfo.NetAmount = LANRERIAConvert.ToDouble(GetValue(importRow, dicExcelColumnMapping, ((int)LedgerEnumGridInt.NetAmount).ToString()));
            LineDetail.TDSInfo.TDSRate = LANRERIAConvert.ToDouble(GetValue(importRow, dicExcelColumnMapping, ((int)LedgerEnumGridInt.TDSRate).ToString()));
            LineDetail.TDSInfo.TDSAmount = LANRERIAConvert.ToDouble(GetValue(importRow, dicExcelColumnMapping, ((int)LedgerEnumGridInt.TDSAmount).ToString()));
            LineDetail.TDSInfo.SurchargeRate = LANRERIAConvert.ToDouble(GetValue(importRow, dicExcelColumnMapping, ((int)LedgerEnumGridInt.TDSSurchargeRate).ToString()));
            LineDetail.TDSInfo.SurchargeAmount = LANRERIAConvert.ToDouble(GetValue(importRow, dicExcelColumnMapping, ((int)LedgerEnumGridInt.TDSSurchargeAmount).ToString()));
            LineDetail.TDSInfo.EDURate = LANRERIAConvert.ToDouble(GetValue(importRow, dicExcelColumnMapping, ((int)LedgerEnumGridInt.TDSEDURate).ToString()));
            LineDetail.TDSInfo.EDUAmount = LANRERIAConvert.ToDouble(GetValue(importRow, dicExcelColumnMapping, ((int)LedgerEnumGridInt.TDSEDUAmount).ToString()));
            LineDetail.TDSInfo.CessRate = LANRERIAConvert.ToDouble(GetValue(importRow, dicExcelColumnMapping, ((int)LedgerEnumGridInt.TDSCessRate).ToString()));
            LineDetail.TDSInfo.CessAmount = LANRERIAConvert.ToDouble(GetValue(importRow, dicExcelColumnMapping, ((int)LedgerEnumGridInt.TDSCessAmount).ToString()));
            LineDetail.TDSInfo.TotalTDS = LANRERIAConvert.ToDouble(GetValue(importRow, dicExcelColumnMapping, ((int)LedgerEnumGridInt.TotalTDSAmount).ToString()));
            // The WCT, currency fluctuation and cash discount deductions each pair a posting
            // ledger lookup and a sub-ledger lookup with an amount cell.
            LineDetail.TDSInfo.WCT.PostingGL.SetValue(GetID(apiData, LANRERIAMenuMaster.Setup_Ledger, GetValue(importRow, dicExcelColumnMapping, ((int)LedgerEnumGridInt.WCTPostingGL).ToString()), out strErrorInfo)); LookupErr += strErrorInfo + " ";
            LineDetail.TDSInfo.WCT.PostingSL.SetValue(GetID(apiData, LANRERIAMenuMaster.Setup_SubLedger, GetValue(importRow, dicExcelColumnMapping, ((int)LedgerEnumGridInt.WCTPostingSL).ToString()), out strErrorInfo)); LookupErr += strErrorInfo + " ";
            LineDetail.TDSInfo.WCT.Ded_Amount = LANRERIAConvert.ToDouble(GetValue(importRow, dicExcelColumnMapping, ((int)LedgerEnumGridInt.WCTAmount).ToString()));
            // The currency fluctuation deduction amount is read from the BillFullAmount column.
            LineDetail.TDSInfo.CurrencyFluctuation.Ded_Amount = LANRERIAConvert.ToDouble(GetValue(importRow, dicExcelColumnMapping, ((int)LedgerEnumGridInt.BillFullAmount).ToString()));
            LineDetail.TDSInfo.CurrencyFluctuation.PostingGL.SetValue(GetID(apiData, LANRERIAMenuMaster.Setup_Ledger, GetValue(importRow, dicExcelColumnMapping, ((int)LedgerEnumGridInt.CurrFlucPostingGL).ToString()), out strErrorInfo)); LookupErr += strErrorInfo + " ";
            LineDetail.TDSInfo.CurrencyFluctuation.PostingSL.SetValue(GetID(apiData, LANRERIAMenuMaster.Setup_SubLedger, GetValue(importRow, dicExcelColumnMapping, ((int)LedgerEnumGridInt.CurrFlucPostingSL).ToString()), out strErrorInfo)); LookupErr += strErrorInfo + " ";
            LineDetail.TDSInfo.CashDiscount.Ded_Amount = LANRERIAConvert.ToDouble(GetValue(importRow, dicExcelColumnMapping, ((int)LedgerEnumGridInt.CashDiscAmount).ToString()));
            LineDetail.TDSInfo.CashDiscount.PostingGL.SetValue(GetID(apiData, LANRERIAMenuMaster.Setup_Ledger, GetValue(importRow, dicExcelColumnMapping, ((int)LedgerEnumGridInt.CashDiscPostingGL).ToString()), out strErrorInfo)); LookupErr += strErrorInfo + " ";
            LineDetail.TDSInfo.CashDiscount.PostingSL.SetValue(GetID(apiData, LANRERIAMenuMaster.Setup_SubLedger, GetValue(importRow, dicExcelColumnMapping, ((int)LedgerEnumGridInt.CashDiscPostingSL).ToString()), out strErrorInfo)); LookupErr += strErrorInfo + " ";
            // The bank name is resolved against the bank name master, while the cheque number,
            // beneficiary and bill number below are kept as plain strings.
            LineDetail.BankRef.SetValue(GetID(apiData, LANRERIAMenuMaster.General_BankName, GetValue(importRow, dicExcelColumnMapping, ((int)LedgerEnumGridInt.BankName).ToString()), out strErrorInfo)); LookupErr += strErrorInfo + " ";
            LineDetail.ChequeNo = LANRERIAConvert.ToString(GetValue(importRow, dicExcelColumnMapping, ((int)LedgerEnumGridInt.ChqNo).ToString()));
            // ChequeDate passes the cell straight to ToDateTimeString, whereas the three voucher
            // dates below go through ToDateTime first and are then formatted.
            LineDetail.ChequeDate = LANRERIAConvert.ToDateTimeString(GetValue(importRow, dicExcelColumnMapping, ((int)LedgerEnumGridInt.ChqDate).ToString()));
            LineDetail.Benificiery = LANRERIAConvert.ToString(GetValue(importRow, dicExcelColumnMapping, ((int)LedgerEnumGridInt.BankBeneficiery).ToString()));
            LineDetail.ReferenceNo = LANRERIAConvert.ToString(GetValue(importRow, dicExcelColumnMapping, ((int)LedgerEnumGridInt.BillNo).ToString()));
            // VoucherNo and VoucherID both take the same ClaimFormNo cell, so the voucher ID holds
            // the typed number with no lookup. Payment advice and cheque receipt follow the same
            // pattern.
            LineDetail.ClaimForm.VoucherNo = LANRERIAConvert.ToString(GetValue(importRow, dicExcelColumnMapping, ((int)LedgerEnumGridInt.ClaimFormNo).ToString()));
            LineDetail.ClaimForm.VoucherID = LANRERIAConvert.ToString(GetValue(importRow, dicExcelColumnMapping, ((int)LedgerEnumGridInt.ClaimFormNo).ToString()));
            LineDetail.ClaimForm.VoucherDate = LANRERIAConvert.ToDateTimeString(LANRERIAConvert.ToDateTime(GetValue(importRow, dicExcelColumnMapping, ((int)LedgerEnumGridInt.ClaimFormDate).ToString())));
            LineDetail.PaymentAdvice.VoucherNo = LANRERIAConvert.ToString(GetValue(importRow, dicExcelColumnMapping, ((int)LedgerEnumGridInt.PaymentAdviceNo).ToString()));
            LineDetail.PaymentAdvice.VoucherID = LANRERIAConvert.ToString(GetValue(importRow, dicExcelColumnMapping, ((int)LedgerEnumGridInt.PaymentAdviceNo).ToString()));
            LineDetail.PaymentAdvice.VoucherDate = LANRERIAConvert.ToDateTimeString(LANRERIAConvert.ToDateTime(GetValue(importRow, dicExcelColumnMapping, ((int)LedgerEnumGridInt.PaymentAdviceDate).ToString())));
            LineDetail.ChequeReceipt.VoucherNo = LANRERIAConvert.ToString(GetValue(importRow, dicExcelColumnMapping, ((int)LedgerEnumGridInt.ChequeReceiptNo).ToString()));
            LineDetail.ChequeReceipt.VoucherID = LANRERIAConvert.ToString(GetValue(importRow, dicExcelColumnMapping, ((int)LedgerEnumGridInt.ChequeReceiptNo).ToString()));
            LineDetail.ChequeReceipt.VoucherDate = LANRERIAConvert.ToDateTimeString(LANRERIAConvert.ToDateTime(GetValue(importRow, dicExcelColumnMapping, ((int)LedgerEnumGridInt.ChequeReceiptDate).ToString())));
            // Every appended message carries a trailing space, so with no errors Trim leaves an
            // empty string. For example, if only the Salesman and Currency lookups fail, the
            // result holds the Salesman message twice and then the Currency message, separated by
            // runs of spaces.
            strErrorInfo = LookupErr.Trim();
            return LineDetail;
        }
        #endregion
        #endregion

        #region ItemMaterialOperations

        #region ItemMaterialGrid
        /// <summary>
        /// Builds one item material line from importRow. It returns null when the company division
        /// setup read fails. When the item info lookup fails, it returns the line without account
        /// defaults. Otherwise it fills each posting, inventory and COGS pair whose ledger is not a
        /// valid GUID from the item's posting setup. On return, strErrorInfo holds the outcome of
        /// the last call that wrote it, not of the earlier unit or account lookups.
        /// </summary>
        internal static LANRERIAWebDocItemMaterialDetail GetItemMaterialDetail(APIExtendedData apiData, LANRERIAMenuMaster VType, 
            DataRow importRow, Dictionary<string, string> dicExcelColumnMapping,
            FCANDocumentSetupForUse DocumentSetup, LANRERIAInputFor_GetItemInfo ItemInfoInput, InvoiceType MultiPartType,
            double ConvRate, double Progressive, out string strErrorInfo)
        {
            strErrorInfo = "";
            var CompanyDivisionSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return null;
            }

            LANRERIAWebDocItemMaterialDetail LineDetail = new LANRERIAWebDocItemMaterialDetail();
            LineDetail.ID = System.Guid.NewGuid().ToString();
            // Item, sub-item, UPC and warehouse IDs come from ItemInfoInput, resolved by the
            // caller.
            LineDetail.Item.id = ItemInfoInput.ItemID;
            LineDetail.SubItem.id = ItemInfoInput.SubItemID;
            // Here errors are not collected as in the ledger method: each out assignment replaces
            // the previous message, so a failed unit lookup leaves no trace once later calls run.
            LineDetail.DocUnit.id = GetID(apiData, LANRERIAMenuMaster.Setup_Unit, GetValue(importRow, dicExcelColumnMapping, ((int)ItemEnumGrid.DocUnitMtrCode).ToString()), out strErrorInfo);
            // The inventory unit comes from the item's UI properties for VType and this item and
            // sub-item pair, not from the sheet.
            LineDetail.ItemUIProperty.InventoryUnit.id = LANRERIAWebGetItemInfo.DisplayItemUIProperty(apiData, VType,
                ItemInfoInput.ItemID, ItemInfoInput.SubItemID, out strErrorInfo).InventoryUnit.id;
            // PrintName, the UDF fields and Remark take the value returned by GetValue with no
            // conversion.
            LineDetail.PrintName = GetValue(importRow, dicExcelColumnMapping, ((int)ItemEnumGrid.PrintName).ToString());
            LineDetail.UPC.id = ItemInfoInput.UPCID;
            LineDetail.DocQty = LANRERIAConvert.ToDouble(GetValue(importRow, dicExcelColumnMapping, ((int)ItemEnumGrid.Qty).ToString()));
            LineDetail.PackQty = LANRERIAConvert.ToDouble(GetValue(importRow, dicExcelColumnMapping, ((int)ItemEnumGrid.PackQty).ToString()));
            LineDetail.GPackQty = LANRERIAConvert.ToDouble(GetValue(importRow, dicExcelColumnMapping, ((int)ItemEnumGrid.GPackQty).ToString()));
            LineDetail.Rate = LANRERIAConvert.ToDouble(GetValue(importRow, dicExcelColumnMapping, ((int)ItemEnumGrid.Rate).ToString()));
            LineDetail.MRP = LANRERIAConvert.ToDouble(GetValue(importRow, dicExcelColumnMapping, ((int)ItemEnumGrid.MRP).ToString()));
            LineDetail.Amount = LANRERIAConvert.ToDouble(GetValue(importRow, dicExcelColumnMapping, ((int)ItemEnumGrid.Amount).ToString()));
            // Example: Qty 5 and Rate 10 with an Amount cell that converts to 0 gives an amount of
            // 50. An Amount of exactly 0 typed in the sheet is treated the same way and
            // recomputed.
            if(LineDetail.Amount==0)
            {
                LineDetail.Amount = LineDetail.DocQty * LineDetail.Rate;
                // The derived amount is written back into the caller's DataRow, so later readers
                // of the row see 50 rather than the blank cell. A sheet without a mapped Amount
                // column keeps the derived amount on the line only.
                string amountColumn;
                if (dicExcelColumnMapping.TryGetValue(((int)ItemEnumGrid.Amount).ToString(), out amountColumn))
                    importRow[amountColumn] = LineDetail.Amount;
            }
            // The SD attributes are taken from ItemInfoInput through CopyFrom rather than read
            // from the row.
            LineDetail.ItemSDAttributes.CopyFrom(ItemInfoInput.SDAttribute);
            LineDetail.Godown.id = ItemInfoInput.WarehouseID;
            LineDetail.ItemExtin.UDF1 = GetValue(importRow, dicExcelColumnMapping, ((int)ItemEnumGrid.UDF1).ToString());
            LineDetail.ItemExtin.UDF2 = GetValue(importRow, dicExcelColumnMapping, ((int)ItemEnumGrid.UDF2).ToString());
            LineDetail.ItemExtin.UDF3 = GetValue(importRow, dicExcelColumnMapping, ((int)ItemEnumGrid.UDF3).ToString());
            LineDetail.ItemExtin.UDF4 = GetValue(importRow, dicExcelColumnMapping, ((int)ItemEnumGrid.UDF4).ToString());
            LineDetail.ItemExtin.UDF5 = GetValue(importRow, dicExcelColumnMapping, ((int)ItemEnumGrid.UDF5).ToString());
            LineDetail.ItemExtin.UDF6 = GetValue(importRow, dicExcelColumnMapping, ((int)ItemEnumGrid.UDF6).ToString());
            LineDetail.ItemExtin.UDF7 = GetValue(importRow, dicExcelColumnMapping, ((int)ItemEnumGrid.UDF7).ToString());
            LineDetail.ItemExtin.UDF8 = GetValue(importRow, dicExcelColumnMapping, ((int)ItemEnumGrid.UDF8).ToString());
            LineDetail.ItemExtin.UDF9 = GetValue(importRow, dicExcelColumnMapping, ((int)ItemEnumGrid.UDF9).ToString());
            LineDetail.ItemExtin.UDF10 = GetValue(importRow, dicExcelColumnMapping, ((int)ItemEnumGrid.UDF10).ToString());
            LineDetail.ItemExtin.UDF11 = GetValue(importRow, dicExcelColumnMapping, ((int)ItemEnumGrid.UDF11).ToString());
            LineDetail.ItemExtin.UDF12 = GetValue(importRow, dicExcelColumnMapping, ((int)ItemEnumGrid.UDF12).ToString());
            LineDetail.ItemExtin.UDF13 = GetValue(importRow, dicExcelColumnMapping, ((int)ItemEnumGrid.UDF13).ToString());
            LineDetail.ItemExtin.UDF14 = GetValue(importRow, dicExcelColumnMapping, ((int)ItemEnumGrid.UDF14).ToString());
            LineDetail.ItemExtin.UDF15 = GetValue(importRow, dicExcelColumnMapping, ((int)ItemEnumGrid.UDF15).ToString());
            LineDetail.ItemExtin.UDF16 = GetValue(importRow, dicExcelColumnMapping, ((int)ItemEnumGrid.UDF16).ToString());
            LineDetail.ItemExtin.UDF17 = GetValue(importRow, dicExcelColumnMapping, ((int)ItemEnumGrid.UDF17).ToString());
            LineDetail.ItemExtin.UDF18 = GetValue(importRow, dicExcelColumnMapping, ((int)ItemEnumGrid.UDF18).ToString());
            LineDetail.ItemExtin.UDF19 = GetValue(importRow, dicExcelColumnMapping, ((int)ItemEnumGrid.UDF19).ToString());
            LineDetail.ItemExtin.UDF20 = GetValue(importRow, dicExcelColumnMapping, ((int)ItemEnumGrid.UDF20).ToString());
            LineDetail.Remark = GetValue(importRow, dicExcelColumnMapping, ((int)ItemEnumGrid.Remark).ToString());
            // Line-level accounts are read as ledger and sub-ledger pairs. Any pair whose ledger
            // is not a valid GUID is replaced as a whole by the item default further down.
            LineDetail.LineLevelPostingGL.PostingGL.id = GetID(apiData, LANRERIAMenuMaster.Setup_Ledger, GetValue(importRow, dicExcelColumnMapping, ((int)ItemEnumGrid.PostingGL).ToString()), out strErrorInfo);
            LineDetail.LineLevelPostingGL.PostingSL.id = GetID(apiData, LANRERIAMenuMaster.Setup_SubLedger, GetValue(importRow, dicExcelColumnMapping, ((int)ItemEnumGrid.PostingSL).ToString()), out strErrorInfo);
            LineDetail.LineLevelPostingGL.InventoryGL.id = GetID(apiData, LANRERIAMenuMaster.Setup_Ledger, GetValue(importRow, dicExcelColumnMapping, ((int)ItemEnumGrid.InvGL).ToString()), out strErrorInfo);
            LineDetail.LineLevelPostingGL.InventorySL.id = GetID(apiData, LANRERIAMenuMaster.Setup_SubLedger, GetValue(importRow, dicExcelColumnMapping, ((int)ItemEnumGrid.InvSL).ToString()), out strErrorInfo);
            LineDetail.LineLevelPostingGL.COGSGL.id = GetID(apiData, LANRERIAMenuMaster.Setup_Ledger, GetValue(importRow, dicExcelColumnMapping, ((int)ItemEnumGrid.CoGSGL).ToString()), out strErrorInfo);
            LineDetail.LineLevelPostingGL.COGSSL.id = GetID(apiData, LANRERIAMenuMaster.Setup_SubLedger, GetValue(importRow, dicExcelColumnMapping, ((int)ItemEnumGrid.CoGSSL).ToString()), out strErrorInfo);
            // Item info is fetched after the sheet accounts are read because its posting setup
            // only fills the pairs the sheet left invalid.
            LANRERIAOutputFor_GetItemInfo GLInfoOutput = LANRERIAWebGetItemInfo.GetItemInfoProperty(apiData, ItemInfoInput, out strErrorInfo);
            // On failure the line goes back with only the sheet's accounts and with strErrorInfo
            // set. Callers therefore get a non-null line with an error, unlike the null returned
            // after a setup failure.
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return LineDetail;
            }

            // The ledger decides for the pair. When PostingGL is not a valid GUID, both it and
            // PostingSL take the item defaults, even if the sheet supplied a sub-ledger. When
            // PostingGL is valid, PostingSL keeps the value read from the sheet. For example, a
            // sheet with only PostingSL filled gets both IDs from GLInfoOutput.
            if (!LANRERIAValidateData.IsValidGUID(LineDetail.LineLevelPostingGL.PostingGL.id))
            {
                LineDetail.LineLevelPostingGL.PostingGL.id = GLInfoOutput.PostingGL.PostingGL.id;
                LineDetail.LineLevelPostingGL.PostingSL.id = GLInfoOutput.PostingGL.PostingSL.id;
            }
            // Inventory accounts follow the same rule, keyed on InventoryGL alone.
            if (!LANRERIAValidateData.IsValidGUID(LineDetail.LineLevelPostingGL.InventoryGL.id))
            {
                LineDetail.LineLevelPostingGL.InventoryGL.id = GLInfoOutput.PostingGL.InventoryGL.id;
                LineDetail.LineLevelPostingGL.InventorySL.id = GLInfoOutput.PostingGL.InventorySL.id;
            }
            // COGS accounts follow the same rule, keyed on COGSGL. The three checks are
            // independent, so a sheet can override one pair and leave the others to default.
            if (!LANRERIAValidateData.IsValidGUID(LineDetail.LineLevelPostingGL.COGSGL.id))
            {
                LineDetail.LineLevelPostingGL.COGSGL.id = GLInfoOutput.PostingGL.COGSGL.id;
                LineDetail.LineLevelPostingGL.COGSSL.id = GLInfoOutput.PostingGL.COGSSL.id;
            }
            // strErrorInfo still holds the item info lookup's message, which the earlier check
            // found null or whitespace.
            return LineDetail;
        }
        #endregion
        #endregion
    }
}
