/*
 * Builds display objects for three kinds of stored documents: an opening stock voucher, a bank
 * guarantee and an expense budget request. Each one is read from the database named in apiData,
 * and the row columns are copied into the returned object graph. Every method signals failure by
 * returning null with text in strErrorInfo, and any exception is caught and its message copied
 * there. The opening stock method can first find its voucher by division, branch and warehouse,
 * then attaches multi-detail and batch rows to each stock line by matching detail ids in memory.
 * The bank guarantee and budget methods read their header from the first row and then pass
 * CommonInfo to DisplayVoucherCommon, whose error also makes them return null.
 */
using LANRERIAIntUtility;
using System;
using System.Data;
using System.Linq;
using System.ServiceModel;

namespace SyreZa
{
    static partial class FWDataFunctions
    {

        # region Opening Stock methods


        /// <summary>
        /// Description: This method is use to display opening stock
        /// </summary>
        internal static LANRERIAOpeningStockInfo Display_OpeningStock(APIExtendedData apiData, string ID, string BranchID, string WarehouseID, out string strErrorInfo)
        {
            // strErrorInfo is cleared first so that a caller can treat any non-blank value as
            // failure; each early return below either leaves a query's error text there or sets
            // its own.
            strErrorInfo = string.Empty;
            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.None, "Error");
            try
            {
                DataSet ds = null;
                // When ID is not a GUID, the opening stock voucher is found by division, branch
                // and warehouse instead, and the VID found replaces ID for every later query and
                // for the returned object.
                if (!LANRERIAValidateData.IsValidGUID(ID))
                {

                    // ISNULL turns a null GodownID into Guid.Empty, so a WarehouseID that converts
                    // to an empty GUID matches vouchers stored without a warehouse; VType is
                    // compared with the hash code of the OpeningStock menu value, the same code
                    // passed to the display query below.
                    ds = GetMiscData(" Select Top 1 VID From EtStockTransFile " +
                        " Where VType = " + LANRERIAMenuMaster.OpeningStock.GetHashCode() +
                        " And DivisionID = '" + LANRERIAConvert.ToGuid(apiData.division_id) + "' And BranchID = '" + LANRERIAConvert.ToGuid(BranchID) +
                        "' And ISNULL(GodownID, '" + Guid.Empty + "') = '" + LANRERIAConvert.ToGuid(WarehouseID) + "'", apiData.db_name, out strErrorInfo);
                    if (!string.IsNullOrWhiteSpace(strErrorInfo))
                    {
                        return null;
                    }
                    // Finding no voucher for the branch and warehouse is not treated as an error:
                    // an empty LANRERIAOpeningStockInfo is returned with blank strErrorInfo,
                    // whereas a direct lookup by ID that finds nothing returns null with "Data not
                    // Exist".
                    if (LANRERIAValidateData.IsNotValidDataSet(ds))
                    {
                        return new LANRERIAOpeningStockInfo();
                    }
                    ID = LANRERIAConvert.ToString(ds.Tables[0].Rows[0]["VID"]);
                }
                // The display query takes the voucher ID and then the VType code, and is read as
                // one row per stock line, each row also carrying the header columns used below.
                ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayEtStocktransFile, apiData.db_name, new object[] {
                                                                                                                   ID, LANRERIAMenuMaster.OpeningStock.GetHashCode()},
                                                                                                                false, out strErrorInfo);
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return null;
                }
                if (LANRERIAValidateData.IsNotValidDataSet(ds))
                {
                    strErrorInfo = "Data not Exist";
                    return null;
                }

                // The multi-detail rows for the whole voucher are fetched in one query and then
                // filtered per stock line in memory, so no query runs inside the line loop.
                DataSet dsVouSD = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayEtStocktransFileMultiDetail, apiData.db_name, new object[]{
                                                                                                                                                     ID}
                                                                                                                                                 , false, out strErrorInfo);
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return null;
                }
                // Batch rows are also loaded once per voucher and matched to each line later; if
                // this dataset is not usable, every line is returned with an empty batch list.
                DataSet dsBatch = GetMiscData("Select * from EtBatch Where VID = '" + LANRERIAConvert.ToGuid(ID) + "'", apiData.db_name, out strErrorInfo);

                LANRERIAOpeningStockInfo openingStock = new LANRERIAOpeningStockInfo();
                // Branch, warehouse and date are taken from the first row only, which relies on
                // each row of one voucher carrying the same header values.
                DataRow dr = ds.Tables[0].Rows[0];
                // ID here is the resolved voucher id, so a caller that passed a non-GUID gets the
                // real VID back in the result.
                openingStock.ID = ID;
                openingStock.Branch.SetValue(LANRERIAConvert.ToString(dr["BranchID"]), LANRERIAConvert.ToString(dr["BranchName"]));
                openingStock.Warehouse.SetValue(LANRERIAConvert.ToString(dr["GodownID"]), LANRERIAConvert.ToString(dr["GodownName"]));
                openingStock.Dated = LANRERIAConvert.ToDateTimeString(dr["VDate"]);
                // Each row becomes one detail entry, in query order; for example, a voucher
                // returned as three rows yields three entries in Detail, and the first row is used
                // both for the header and as a line.
                foreach (DataRow dRow in ds.Tables[0].Rows)
                {
                    LANRERIAOpeningStockDetail CStkDetail = new LANRERIAOpeningStockDetail();
                    CStkDetail.Item.SetValue(LANRERIAConvert.ToString(dRow["ItemID"]), LANRERIAConvert.ToString(dRow["ItemName"]));
                    CStkDetail.SubItem.SetValue(LANRERIAConvert.ToString(dRow["SubItemID"]), LANRERIAConvert.ToString(dRow["SubItemName"]));
                    // UI properties are looked up from the item and sub-item ids set just above,
                    // so those two SetValue calls must come before this one.
                    CStkDetail.ItemUIProperty = LANRERIAWebGetItemInfo.DisplayItemUIProperty(apiData, LANRERIAMenuMaster.OpeningStock, CStkDetail.Item.id, CStkDetail.SubItem.id, out strErrorInfo);
                    CStkDetail.Unit.SetValue(LANRERIAConvert.ToString(dRow["UnitID"]), LANRERIAConvert.ToString(dRow["UnitName"]));
                    CStkDetail.UPC.SetValue(LANRERIAConvert.ToString(dRow["UPCID"]), LANRERIAConvert.ToString(dRow["UPCName"]));
                    CStkDetail.ItemSDAttributes.Attribute1.SetValue(LANRERIAConvert.ToString(dRow["SubDetAttribID1"]), LANRERIAConvert.ToString(dRow["SubDetAttribName1"]));
                    CStkDetail.ItemSDAttributes.Attribute2.SetValue(LANRERIAConvert.ToString(dRow["SubDetAttribID2"]), LANRERIAConvert.ToString(dRow["SubDetAttribName2"]));
                    CStkDetail.ItemSDAttributes.Attribute3.SetValue(LANRERIAConvert.ToString(dRow["SubDetAttribID3"]), LANRERIAConvert.ToString(dRow["SubDetAttribName3"]));
                    CStkDetail.ItemSDAttributes.Attribute4.SetValue(LANRERIAConvert.ToString(dRow["SubDetAttribID4"]), LANRERIAConvert.ToString(dRow["SubDetAttribName4"]));
                    CStkDetail.ItemSDAttributes.Attribute5.SetValue(LANRERIAConvert.ToString(dRow["SubDetAttribID5"]), LANRERIAConvert.ToString(dRow["SubDetAttribName5"]));
                    CStkDetail.ItemSDAttributes.Attribute6.SetValue(LANRERIAConvert.ToString(dRow["SubDetAttribID6"]), LANRERIAConvert.ToString(dRow["SubDetAttribName6"]));
                    CStkDetail.ItemSDAttributes.Attribute7.SetValue(LANRERIAConvert.ToString(dRow["SubDetAttribID7"]), LANRERIAConvert.ToString(dRow["SubDetAttribName7"]));
                    CStkDetail.ItemSDAttributes.Attribute8.SetValue(LANRERIAConvert.ToString(dRow["SubDetAttribID8"]), LANRERIAConvert.ToString(dRow["SubDetAttribName8"]));
                    CStkDetail.ItemSDAttributes.Attribute9.SetValue(LANRERIAConvert.ToString(dRow["SubDetAttribID9"]), LANRERIAConvert.ToString(dRow["SubDetAttribName9"]));
                    CStkDetail.ItemSDAttributes.Attribute10.SetValue(LANRERIAConvert.ToString(dRow["SubDetAttribID10"]), LANRERIAConvert.ToString(dRow["SubDetAttribName10"]));
                    // Quantities, rate, amount and cost values are copied as stored; nothing here
                    // recomputes amount from quantity and rate.
                    CStkDetail.Qty = LANRERIAConvert.ToDouble(dRow["StockQty"]);
                    CStkDetail.GPackQty = LANRERIAConvert.ToDouble(dRow["GPQty"]);
                    CStkDetail.PackQty = LANRERIAConvert.ToDouble(dRow["PackQty"]);
                    CStkDetail.Rate = LANRERIAConvert.ToDouble(dRow["DocRate"]);
                    CStkDetail.Amount = LANRERIAConvert.ToDouble(dRow["ItemValue"]);
                    CStkDetail.ItemCostPrice = LANRERIAConvert.ToDouble(dRow["ItemCostPrice"]);
                    CStkDetail.EffectiveRate = LANRERIAConvert.ToDouble(dRow["EffectiveRate"]);
                    // The negated check attaches sub-details only when the multi-detail dataset
                    // holds data; otherwise MultiDetail stays empty for every line.
                    if (!LANRERIAValidateData.IsNotValidDataSet(dsVouSD))
                    {
                        // DataTable.Select filters the in-memory table with the line's VDetailID,
                        // passed through ToGuid and quoted into the filter string, against the
                        // DocDetailID column.
                        DataRow[] rows = dsVouSD.Tables[0].Select("DocDetailID = '" + LANRERIAConvert.ToGuid(dRow["VDetailID"]) + "'");
                        if (rows != null && rows.Length > 0)
                        {
                            foreach (DataRow dr_rows in rows)
                            {
                                LANRERIAWebDocMultiDetail VouSubDetail = new LANRERIAWebDocMultiDetail();
                                VouSubDetail.Attibute1.SetValue(LANRERIAConvert.ToString(dr_rows["MultiDetID1"]), LANRERIAConvert.ToString(dr_rows["MultiDetValue1"]));
                                VouSubDetail.Attibute2.SetValue(LANRERIAConvert.ToString(dr_rows["MultiDetID2"]), LANRERIAConvert.ToString(dr_rows["MultiDetValue2"]));
                                VouSubDetail.Attibute3.SetValue(LANRERIAConvert.ToString(dr_rows["MultiDetID3"]), LANRERIAConvert.ToString(dr_rows["MultiDetValue3"]));
                                VouSubDetail.Attibute4.SetValue(LANRERIAConvert.ToString(dr_rows["MultiDetID4"]), LANRERIAConvert.ToString(dr_rows["MultiDetValue4"]));
                                VouSubDetail.Attibute5.SetValue(LANRERIAConvert.ToString(dr_rows["MultiDetID5"]), LANRERIAConvert.ToString(dr_rows["MultiDetValue5"]));
                                VouSubDetail.DocQty = LANRERIAConvert.ToDouble(dr_rows["StkQty"]);
                                VouSubDetail.GPackQty = LANRERIAConvert.ToDouble(dr_rows["GPackQty"]);
                                VouSubDetail.PackQty = LANRERIAConvert.ToDouble(dr_rows["PackQty"]);
                                // Each sub-detail is given its parent line's item id, because the
                                // multi-detail row supplies only attribute ids, values and
                                // quantities.
                                VouSubDetail.itemID = CStkDetail.Item.id;
                                CStkDetail.MultiDetail.Add(VouSubDetail);
                            }
                        }
                    }
                    if (!LANRERIAValidateData.IsNotValidDataSet(dsBatch))
                    {
                        // The same line key is matched here through the VDetailID column of the
                        // batch rows, not DocDetailID as in the multi-detail rows.
                        DataRow[] rows = dsBatch.Tables[0].Select("VDetailID = '" + LANRERIAConvert.ToGuid(dRow["VDetailID"]) + "'");
                        if (rows != null && rows.Length > 0)
                        {
                            foreach (DataRow dr_rows in rows)
                            {
                                LANRERIABatchInfo BatchInfo = new LANRERIABatchInfo();
                                BatchInfo.BatchNo = LANRERIAConvert.ToString(dr_rows["BatchNo"]);
                                BatchInfo.Qty = LANRERIAConvert.ToDouble(dr_rows["StockQty"]);
                                BatchInfo.GPackQty = LANRERIAConvert.ToDouble(dr_rows["GPQty"]);
                                BatchInfo.PackQty = LANRERIAConvert.ToDouble(dr_rows["PackQty"]);
                                BatchInfo.SalesRate = LANRERIAConvert.ToDouble(dr_rows["SalesRate"]);
                                BatchInfo.MRP = LANRERIAConvert.ToDouble(dr_rows["MRP"]);
                                // Manufacture and expiry dates are converted with ToDateTime
                                // before formatting, while the header VDate is formatted straight
                                // from the column value.
                                BatchInfo.MfgDate = LANRERIAConvert.ToDateTimeString(LANRERIAConvert.ToDateTime(dr_rows["MfgDate"]));
                                BatchInfo.ExpDate = LANRERIAConvert.ToDateTimeString(LANRERIAConvert.ToDateTime(dr_rows["ExpDate"]));
                                CStkDetail.OpeningBatchDetail.Add(BatchInfo);
                            }
                        }
                    }
                    // The line is added only after its multi-detail and batch lists have been
                    // filled.
                    openingStock.Detail.Add(CStkDetail);
                }
                return openingStock;
            }
            catch (Exception ex)
            {
                // On any exception the partly built object is discarded and only the message
                // reaches the caller.
                strErrorInfo = ex.Message;
                return null;
            }
        }
        #endregion

        #region Bank Guarantee
        /// <summary>
        /// Description: This method is use to display bank guarantee data
        /// </summary>
        internal static LANRERIAWebBankGuarnteeInfo Display_BankGuarantee(APIExtendedData apiData, LANRERIAMenuMaster Vtype, string ID, bool CopyDocumentMode, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;
            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.None, "Error");
            try
            {
                // Only ID filters this query; the Vtype argument is not sent to the database and
                // is just stored on the result.
                DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayEtBankGuarantee, apiData.db_name, new object[] {
                                                                                                                   ID }, false, out strErrorInfo);
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return null;
                }
                // A successful query that returns no usable rows is reported as "Data not Exist"
                // with a null result.
                if (LANRERIAValidateData.IsNotValidDataSet(ds))
                {
                    strErrorInfo = "Data not Exist";
                    return null;
                }

                LANRERIAWebBankGuarnteeInfo bankInfo = new LANRERIAWebBankGuarnteeInfo();
                // Every bank guarantee field is read from the first row; any further rows are not
                // read.
                DataRow dr = ds.Tables[0].Rows[0];
                bankInfo.CommonInfo.ID = ID;
                bankInfo.CommonInfo.VType = Vtype;
                bankInfo.CommonInfo.Branch.SetValue(LANRERIAConvert.ToString(dr["BranchID"]), LANRERIAConvert.ToString(dr["BranchName"]));
                bankInfo.CommonInfo.Division.SetValue(LANRERIAConvert.ToString(dr["DivisionID"]), LANRERIAConvert.ToString(dr["DivisionName"]));
                bankInfo.CommonInfo.VDate = LANRERIAConvert.ToDateTimeString(dr["VDate"]);
                // VNo.Display takes the whole row, so the voucher number columns it needs must be
                // present in this query's result.
                bankInfo.CommonInfo.VNo.Display(dr);
                bankInfo.Bank.SetValue(LANRERIAConvert.ToString(dr["BankID"]), LANRERIAConvert.ToString(dr["BankName"]));
                bankInfo.GuarnteeNo = LANRERIAConvert.ToString(dr["GuaranteeNo"]);
                bankInfo.Amount = LANRERIAConvert.ToDouble(dr["Amount"]);
                bankInfo.ClaimPeriodMonth = LANRERIAConvert.ToInt32(dr["ClaimPeriod"]);
                bankInfo.ValidUpto = LANRERIAConvert.ToDateTimeString(dr["ValidUpto"]);
                bankInfo.ClaimUpto = LANRERIAConvert.ToDateTimeString(dr["ClaimUpto"]);
                bankInfo.TermOfRelease = LANRERIAConvert.ToString(dr["ReleaseTerm"]);
                bankInfo.RateOfMargin = LANRERIAConvert.ToDouble(dr["MarginRate"]);
                bankInfo.Party.SetValue(LANRERIAConvert.ToString(dr["PartyID"]), LANRERIAConvert.ToString(dr["PartyName"]));
                bankInfo.SubParty.SetValue(LANRERIAConvert.ToString(dr["SubPartyID"]), LANRERIAConvert.ToString(dr["SubPartyName"]));
                bankInfo.FDInfo.AccountNo.SetValue(LANRERIAConvert.ToString(dr["FDAccountID"]), LANRERIAConvert.ToString(dr["FDAccountNo"]));
                bankInfo.FDInfo.ValidUpto = LANRERIAConvert.ToDateTimeString(dr["FDValidUpto"]);
                bankInfo.FDInfo.RateOfInterest = LANRERIAConvert.ToDouble(dr["ROI"]);
                bankInfo.FDInfo.Amount = LANRERIAConvert.ToDouble(dr["FDAmount"]);
                bankInfo.CommonInfo.Narration = LANRERIAConvert.ToString(dr["Remark"]);
                // The stored integer is cast straight to LANRERIABankGuaranteeAgainst; in C# an
                // integer with no matching member still casts and is kept as that number.
                bankInfo.GuaranteeAgainst = (LANRERIABankGuaranteeAgainst)LANRERIAConvert.ToInt32(dr["GuaranteeAgainst"]);


                // The common voucher data is filled in last, after every field of bankInfo is set;
                // if it reports an error, the fully built bankInfo is dropped and null is
                // returned.
                LANRERIAWebSaveDisplayCommonFunction.DisplayVoucherCommon(apiData, bankInfo.InputFor_VoucherAuthorizationInfo(), bankInfo.CommonInfo, out strErrorInfo);
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return null;
                }
                return bankInfo;
            }
            catch (Exception ex)
            {
                strErrorInfo = ex.Message;
                return null;
            }
        }
        #endregion

        #region Expenses Budget Request
        /// <summary>
        /// Description: This method is use to display expense budget request
        /// </summary>
        internal static LANRERIAWebExpenseBudgetRequestInfo Display_ExpenseBudgetRequest(APIExtendedData apiData, LANRERIAMenuMaster Vtype, string ID, bool CopyDocumentMode, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;
            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.None, "Error");
            try
            {
                // Unlike the bank guarantee query, this one filters by both ID and the Vtype code,
                // so the same ID under another voucher type finds nothing.
                DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayEtExpencesBudgetRequest, apiData.db_name, new object[] {
                                                                                                                   ID, Vtype.GetHashCode()}, false, out strErrorInfo);
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return null;
                }
                if (LANRERIAValidateData.IsNotValidDataSet(ds))
                {
                    strErrorInfo = "Data not Exist";
                    return null;
                }

                LANRERIAWebExpenseBudgetRequestInfo budgetInfo = new LANRERIAWebExpenseBudgetRequestInfo();
                DataRow dr = ds.Tables[0].Rows[0];
                budgetInfo.CommonInfo.ID = ID;
                budgetInfo.CommonInfo.VType = Vtype;
                // Branch, division, currency and requester get only their ids from this row; no
                // name columns are read here.
                budgetInfo.CommonInfo.Branch.SetValue(LANRERIAConvert.ToString(dr["BranchID"]));
                budgetInfo.CommonInfo.Division.SetValue(LANRERIAConvert.ToString(dr["DivisionID"]));
                budgetInfo.CommonInfo.VDate = LANRERIAConvert.ToDateTimeString(dr["VDate"]);
                budgetInfo.CommonInfo.VNo.Display(dr);
                budgetInfo.Currency.SetValue(LANRERIAConvert.ToString(dr["CurID"]));
                Guid fCurrencyId = LANRERIAConvert.ToGuid(budgetInfo.Currency.id);
                // A stored conversion rate of 0 falls back to 1 so that ToTransCurrency never
                // receives zero; for example, LocalConvRate 0 gives ConvRate 1, while 82.5 is used
                // as it is.
                double ConvRate = LANRERIAConvert.ToDouble(dr["LocalConvRate"]) != 0 ? LANRERIAConvert.ToDouble(dr["LocalConvRate"]) : 1;
                budgetInfo.ConvRate = ConvRate;
                budgetInfo.RequestedBy.SetValue(LANRERIAConvert.ToString(dr["EmpID"]));
                budgetInfo.PaymentMode = (CashCheque)LANRERIAConvert.ToInt32(dr["PayMode"]);
                budgetInfo.CreditDays = LANRERIAConvert.ToInt32(dr["CreditDays"]);
                // Advance, detail Rate and detail Amount all go through ToTransCurrency with the
                // same rate and currency id, while Qty and CreditDays are copied unconverted.
                budgetInfo.Advance = LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(dr["Advance"]), ConvRate, fCurrencyId);
                // Every row, including the first one used for the header, becomes one detail entry
                // carrying its own DetailID.
                foreach (DataRow dRow in ds.Tables[0].Rows)
                {
                    LANRERIAWebExpenseBudgetRequestDetail detail = new LANRERIAWebExpenseBudgetRequestDetail();
                    detail.ID = LANRERIAConvert.ToString(dRow["DetailID"]);
                    detail.Description = LANRERIAConvert.ToString(dRow["Description"]);
                    detail.Remark = LANRERIAConvert.ToString(dRow["Narration"]);
                    detail.Qty = LANRERIAConvert.ToDouble(dRow["Quantity"]);
                    detail.Rate = LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(dRow["Rate"]), ConvRate, fCurrencyId);
                    detail.Amount = LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(dRow["DetailAmount"]), ConvRate, fCurrencyId);
                    budgetInfo.Detail.Add(detail);
                }


                // DisplayVoucherCommon runs after all details are added and gets the authorization
                // input built from the filled budgetInfo.
                LANRERIAWebSaveDisplayCommonFunction.DisplayVoucherCommon(apiData, budgetInfo.InputFor_VoucherAuthorizationInfo(), budgetInfo.CommonInfo, out strErrorInfo);

                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return null;
                }
                return budgetInfo;
            }
            catch (Exception ex)
            {
                // As in the other methods, an exception yields null, with the exception message as
                // the only error text.
                strErrorInfo = ex.Message;
                return null;
            }
        }


        #endregion
    }
}
