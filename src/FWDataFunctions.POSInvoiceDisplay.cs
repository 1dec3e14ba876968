/*
 * Loads one saved point-of-sale document by its ID and turns the database rows into the response
 * object for an invoice, an alteration or a payment receipt. Each method runs a single query keyed
 * by the ID and fills header fields from the first row. The invoice and alteration methods then
 * walk every row to build per-row detail: invoice line items or alteration measurements. Invoice
 * amounts pass through the row's conversion rate and the base currency from the company-division
 * setup. Shared display helpers then attach extras, tender details, linkage and voucher status in
 * a fixed order. All three methods report failure by returning null with a message in
 * strErrorInfo, and they turn any exception into that same result.
 */
using LANRERIAIntUtility;
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Card;
using DevExpress.Utils;
using System.Transactions;



namespace SyreZa
{
    internal static partial class FWDataFunctions
    {


        #region POS

        /// <summary>
        /// Builds a POS invoice view for the voucher ID. The result is null, with strErrorInfo set,
        /// when a checked step reports a message or when anything throws. CopyDocumentMode changes
        /// the line IDs here and is passed on to the multi-detail, linkage and processed-quantity
        /// helpers.
        /// </summary>
        internal static LANRERIAIntUtility.LANRERIAWebPOSInvoiceInfo Display_POSInvoice(APIExtendedData apiData, LANRERIAIntUtility.LANRERIAMenuMaster Vtype, string ID, bool CopyDocumentMode, out string strErrorInfo)
        {
            // Cleared first, so a blank string means success; each check below treats any
            // non-blank text as a failure.
            strErrorInfo = string.Empty;
            LANRERIAServiceRetObject ErrorInfo = new LANRERIAServiceRetObject(LANRERIAServiceError.callBackError, "Error");
            try
            {
                // One query returns a single table in which each row is an invoice line that also
                // carries the header columns. That is why the header is read from the first row
                // and the loop further down walks every row. The ID is the only query parameter.
                DataSet dsDisplay = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayEtInvoice, apiData.db_name, new object[] { ID }, false, out strErrorInfo, true);
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return null;
                }


                // A result that IsNotValidDataSet rejects ends here with the fixed message "Data
                // not Exist", before Rows[0] is read below.
                if (LANRERIAIntUtility.LANRERIAValidateData.IsNotValidDataSet(dsDisplay))
                {
                    strErrorInfo = "Data not Exist";
                    return null;
                }

                // The setup loaded here supplies the item rate decimals applied to each line's
                // Rate further down.
                LANRERIAIntUtility.FCANCompanyDivisionSetup retObject = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strErrorInfo);

                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return null;
                }

                LANRERIAIntUtility.LANRERIAWebPOSInvoiceInfo retObj = new LANRERIAIntUtility.LANRERIAWebPOSInvoiceInfo();

                // Header fields come from this first row only; the same row is visited again by
                // the line loop.
                DataRow dr = dsDisplay.Tables[0].Rows[0];

                // Falls back to 1 when the stored conversion rate converts to zero. For example,
                // LocalConvRate 0 gives exchRate 1, while 3.75 stays 3.75. This one rate is used
                // for every money value below, header and lines alike.
                double exchRate = LANRERIAIntUtility.LANRERIAConvert.ToDouble(dr["LocalConvRate"]) != 0 ? LANRERIAIntUtility.LANRERIAConvert.ToDouble(dr["LocalConvRate"]) : 1;

                retObj.CommonInfo.ID = ID;
                retObj.CommonInfo.VType = Vtype;
                // Lookup fields are set as id and display name pairs, both read as strings from
                // the row.
                retObj.CommonInfo.Branch.SetValue(LANRERIAIntUtility.LANRERIAConvert.ToString(dr["BranchID"]), LANRERIAIntUtility.LANRERIAConvert.ToString(dr["BranchName"]));
                retObj.CommonInfo.Division.SetValue(LANRERIAIntUtility.LANRERIAConvert.ToString(dr["DivisionID"]), LANRERIAIntUtility.LANRERIAConvert.ToString(dr["DivisionName"]));
                retObj.Brand.SetValue(LANRERIAIntUtility.LANRERIAConvert.ToString(dr["BrandID"]), LANRERIAIntUtility.LANRERIAConvert.ToString(dr["BrandName"]));
                retObj.CommonInfo.VDate = LANRERIAIntUtility.LANRERIAConvert.ToDateTimeString(dr["VDate"]);
                // VNo.Display is handed the whole row rather than single column values.
                retObj.CommonInfo.VNo.Display(dr);
                retObj.Godown.SetValue(LANRERIAIntUtility.LANRERIAConvert.ToString(dr["GodownID"]), LANRERIAIntUtility.LANRERIAConvert.ToString(dr["GodownName"]));
                retObj.CommonInfo.ReferenceNo = LANRERIAIntUtility.LANRERIAConvert.ToString(dr["RefDocNo"]);
                retObj.CommonInfo.ReferenceDate = LANRERIAIntUtility.LANRERIAConvert.ToDateTimeString(dr["RefDate"]);

                retObj.POSParty.SetValue(LANRERIAIntUtility.LANRERIAConvert.ToString(dr["PartyID"]), LANRERIAIntUtility.LANRERIAConvert.ToString(dr["PartyName"]));
                // PayType and InvoiceType are stored as integers and cast straight to the enums. A
                // C# enum cast does not check range, so an unknown number is kept as is.
                retObj.CashCredit = (LANRERIAIntUtility.FCAPOSCashCredit)LANRERIAIntUtility.LANRERIAConvert.ToInt32(dr["PayType"]);
                retObj.SaleMode = (LANRERIAIntUtility.FCAPOSSaleMode)LANRERIAIntUtility.LANRERIAConvert.ToInt32(dr["InvoiceType"]);
                retObj.Counter.SetValue(LANRERIAIntUtility.LANRERIAConvert.ToString(dr["CounterID"]), LANRERIAIntUtility.LANRERIAConvert.ToString(dr["CounterName"]));
                retObj.Salesman.SetValue(LANRERIAIntUtility.LANRERIAConvert.ToString(dr["SalesmanID"]), LANRERIAIntUtility.LANRERIAConvert.ToString(dr["SalesmanName"]));

                retObj.CommonInfo.VoucherStatusInfo.ApprovalStatus = (LANRERIAApprovalStatus)LANRERIAIntUtility.LANRERIAConvert.ToInt32(dr["MasterApprovalStatus"]);
                // The base currency ID is read from the setup again, this time through ToGuid. It
                // is passed with exchRate to every currency conversion below.
                Guid baseCurID = LANRERIAIntUtility.LANRERIAConvert.ToGuid(LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strErrorInfo).General.BaseCurrencyID);

                // Every header amount goes through ToTransCurrency with the same exchRate and
                // baseCurID, so header totals and line figures are converted alike.
                retObj.BillingInfo.SaleValue = LANRERIAIntUtility.LANRERIAConvert.ToTransCurrency(LANRERIAIntUtility.LANRERIAConvert.ToDouble(dr["SalesValue"]), exchRate, baseCurID);
                retObj.BillingInfo.Taxable = LANRERIAIntUtility.LANRERIAConvert.ToTransCurrency(LANRERIAIntUtility.LANRERIAConvert.ToDouble(dr["TaxableAmt"]), exchRate, baseCurID);
                retObj.BillingInfo.TaxAmount = LANRERIAIntUtility.LANRERIAConvert.ToTransCurrency(LANRERIAIntUtility.LANRERIAConvert.ToDouble(dr["TaxAmount"]), exchRate, baseCurID);
                retObj.BillingInfo.Discount1Value = LANRERIAIntUtility.LANRERIAConvert.ToTransCurrency(LANRERIAIntUtility.LANRERIAConvert.ToDouble(dr["Discount1"]), exchRate, baseCurID);
                retObj.BillingInfo.Discount2Value = LANRERIAIntUtility.LANRERIAConvert.ToTransCurrency(LANRERIAIntUtility.LANRERIAConvert.ToDouble(dr["Discount2"]), exchRate, baseCurID);
                retObj.BillingInfo.Misc1Value = LANRERIAIntUtility.LANRERIAConvert.ToTransCurrency(LANRERIAIntUtility.LANRERIAConvert.ToDouble(dr["Misc1"]), exchRate, baseCurID);
                retObj.BillingInfo.Misc2Value = LANRERIAIntUtility.LANRERIAConvert.ToTransCurrency(LANRERIAIntUtility.LANRERIAConvert.ToDouble(dr["Misc2"]), exchRate, baseCurID);
                retObj.BillingInfo.Misc3Value = LANRERIAIntUtility.LANRERIAConvert.ToTransCurrency(LANRERIAIntUtility.LANRERIAConvert.ToDouble(dr["Misc3"]), exchRate, baseCurID);
                retObj.BillingInfo.Misc4Value = LANRERIAIntUtility.LANRERIAConvert.ToTransCurrency(LANRERIAIntUtility.LANRERIAConvert.ToDouble(dr["Misc4"]), exchRate, baseCurID);
                retObj.BillingInfo.Misc5Value = LANRERIAIntUtility.LANRERIAConvert.ToTransCurrency(LANRERIAIntUtility.LANRERIAConvert.ToDouble(dr["Misc5"]), exchRate, baseCurID);
                retObj.BillingInfo.Misc6Value = LANRERIAIntUtility.LANRERIAConvert.ToTransCurrency(LANRERIAIntUtility.LANRERIAConvert.ToDouble(dr["Misc6"]), exchRate, baseCurID);
                retObj.BillingInfo.Misc7Value = LANRERIAIntUtility.LANRERIAConvert.ToTransCurrency(LANRERIAIntUtility.LANRERIAConvert.ToDouble(dr["Misc7"]), exchRate, baseCurID);
                retObj.BillingInfo.Misc8Value = LANRERIAIntUtility.LANRERIAConvert.ToTransCurrency(LANRERIAIntUtility.LANRERIAConvert.ToDouble(dr["Misc8"]), exchRate, baseCurID);
                retObj.BillingInfo.Misc9Value = LANRERIAIntUtility.LANRERIAConvert.ToTransCurrency(LANRERIAIntUtility.LANRERIAConvert.ToDouble(dr["Misc9"]), exchRate, baseCurID);
                retObj.BillingInfo.Misc10Value = LANRERIAIntUtility.LANRERIAConvert.ToTransCurrency(LANRERIAIntUtility.LANRERIAConvert.ToDouble(dr["Misc10"]), exchRate, baseCurID);
                retObj.BillingInfo.AssessibleValue = LANRERIAIntUtility.LANRERIAConvert.ToTransCurrency(LANRERIAIntUtility.LANRERIAConvert.ToDouble(dr["AssessibleValue"]), exchRate, baseCurID);
                retObj.BillingInfo.TCSValue = LANRERIAIntUtility.LANRERIAConvert.ToTransCurrency(LANRERIAIntUtility.LANRERIAConvert.ToDouble(dr["TCS"]), exchRate, baseCurID);
                retObj.BillingInfo.BillAmount = LANRERIAIntUtility.LANRERIAConvert.ToTransCurrency(LANRERIAIntUtility.LANRERIAConvert.ToDouble(dr["BillAmount"]), exchRate, baseCurID);
                retObj.BillingInfo.RoundOffValue = LANRERIAIntUtility.LANRERIAConvert.ToTransCurrency(LANRERIAIntUtility.LANRERIAConvert.ToDouble(dr["RoundOff"]), exchRate, baseCurID);
                retObj.BillingInfo.TaxCode.SetValue(LANRERIAIntUtility.LANRERIAConvert.ToString(dr["TaxID"]), LANRERIAIntUtility.LANRERIAConvert.ToString(dr["TaxName"]));
                // CardDiscount is filled from the PromDiscount2 column, and PromDiscount1 from its
                // own column; the line items below use the same mapping.
                retObj.BillingInfo.CardDiscount = LANRERIAIntUtility.LANRERIAConvert.ToTransCurrency(LANRERIAIntUtility.LANRERIAConvert.ToDouble(dr["PromDiscount2"]), exchRate, baseCurID);
                retObj.BillingInfo.PromDiscount1 = LANRERIAIntUtility.LANRERIAConvert.ToTransCurrency(LANRERIAIntUtility.LANRERIAConvert.ToDouble(dr["PromDiscount1"]), exchRate, baseCurID);
                retObj.BillingInfo.AdvanceAmount = LANRERIAIntUtility.LANRERIAConvert.ToTransCurrency(LANRERIAIntUtility.LANRERIAConvert.ToDouble(dr["AdvanceAmount"]), exchRate, baseCurID);
                retObj.BillingInfo.Retention1Amount = LANRERIAIntUtility.LANRERIAConvert.ToTransCurrency(LANRERIAIntUtility.LANRERIAConvert.ToDouble(dr["Retention1"]), exchRate, baseCurID);
                retObj.BillingInfo.Retention2Amount = LANRERIAIntUtility.LANRERIAConvert.ToTransCurrency(LANRERIAIntUtility.LANRERIAConvert.ToDouble(dr["Retention2"]), exchRate, baseCurID);
                retObj.BillingInfo.RetentionOther = LANRERIAIntUtility.LANRERIAConvert.ToTransCurrency(LANRERIAIntUtility.LANRERIAConvert.ToDouble(dr["RetentionOther"]), exchRate, baseCurID);
                retObj.BillingInfo.ClaimedAmount = LANRERIAIntUtility.LANRERIAConvert.ToTransCurrency(LANRERIAIntUtility.LANRERIAConvert.ToDouble(dr["AmountClaimed"]), exchRate, baseCurID);
                // The net bill is computed from the already converted values rather than read from
                // the row: BillAmount less the advance and the three retention amounts. For
                // example, 1000 − 200 − 50 − 30 − 20 gives 700. ClaimedAmount is not part of the
                // sum, and all five operands must be assigned before this line.
                retObj.BillingInfo.BillNetAmount = retObj.BillingInfo.BillAmount - retObj.BillingInfo.AdvanceAmount - retObj.BillingInfo.Retention1Amount - retObj.BillingInfo.Retention2Amount - retObj.BillingInfo.RetentionOther;

                retObj.CommonInfo.Narration = LANRERIAIntUtility.LANRERIAConvert.ToString(dr["Narration"]);
                // Document extras are built from CommonInfo and the BillingInfo filled above, so
                // this call has to follow the amount assignments.
                retObj.DocumentExtraInfo = LANRERIAWebSaveDisplayCommonFunction.DisplayDocumentExtin(apiData, retObj.CommonInfo, null, null, null, retObj.BillingInfo, null, out strErrorInfo);
                // Tender details are looked up by the invoice ID held in CommonInfo.
                retObj.TenderDetail = LANRERIAWebSaveDisplayCommonFunction.DisplayTenderDetail(apiData, retObj.CommonInfo.ID, 1, out strErrorInfo);

                // The decimal settings for item rates come from the setup loaded at the start.
                LANRERIAIntUtility.LANRERIAItemRateDecimal itemDecimals = retObject.Inventory.ItemRateDecimal;

                // Walks every row of the same table, the first included, so each row yields one
                // line item appended to retObj.Detail in query order.
                foreach (System.Data.DataRow dr1 in dsDisplay.Tables[0].Rows)
                {
                    // In copy mode each line gets the string form of Guid.Empty instead of its
                    // stored DetailID, so the copy does not carry the source document's line IDs.
                    // Otherwise the stored DetailID is kept.
                    LANRERIAIntUtility.LANRERIAWebDocItemDetail itemDetail = new LANRERIAIntUtility.LANRERIAWebDocItemDetail()
                    {
                        ID = CopyDocumentMode ? Guid.Empty.ToString() : LANRERIAIntUtility.LANRERIAConvert.ToString(dr1["DetailID"])
                    };

                    itemDetail.Item.SetValue(LANRERIAIntUtility.LANRERIAConvert.ToString(dr1["ItemID"]), LANRERIAIntUtility.LANRERIAConvert.ToString(dr1["ItemName"]));
                    itemDetail.SubItem.SetValue(LANRERIAIntUtility.LANRERIAConvert.ToString(dr1["SubItemID"]), LANRERIAIntUtility.LANRERIAConvert.ToString(dr1["SubItemName"]));
                    itemDetail.UPC.SetValue(LANRERIAIntUtility.LANRERIAConvert.ToString(dr1["UPCID"]), LANRERIAIntUtility.LANRERIAConvert.ToString(dr1["UPCName"]));
                    // Quantities are taken as stored; only money fields pass through the exchange
                    // rate.
                    itemDetail.DocQty = LANRERIAIntUtility.LANRERIAConvert.ToDouble(dr1["DocQty"]);
                    itemDetail.StkQty = LANRERIAIntUtility.LANRERIAConvert.ToDouble(dr1["StockQty"]);
                    itemDetail.GPackQty = LANRERIAIntUtility.LANRERIAConvert.ToDouble(dr1["GPQty"]);
                    itemDetail.PackQty = LANRERIAIntUtility.LANRERIAConvert.ToDouble(dr1["PackQty"]);
                    // Rate goes through ToRate, which also receives the item rate decimals, while
                    // Amount uses the plain ToTransCurrency path.
                    itemDetail.Rate = LANRERIAIntUtility.LANRERIAConvert.ToRate(itemDecimals, LANRERIAIntUtility.LANRERIAConvert.ToDouble(dr1["Rate"]), exchRate, baseCurID);
                    itemDetail.Amount = LANRERIAIntUtility.LANRERIAConvert.ToTransCurrency(LANRERIAIntUtility.LANRERIAConvert.ToDouble(dr1["ItemValue"]), exchRate, baseCurID);
                    // UI properties are looked up per line from the voucher type and the item and
                    // sub-item IDs just set, so Item and SubItem must be filled before this call.
                    itemDetail.ItemUIProperty = LANRERIAWebGetItemInfo.DisplayItemUIProperty(apiData, Vtype, itemDetail.Item.id, itemDetail.SubItem.id, out strErrorInfo);
                    itemDetail.DocUnit.SetValue(LANRERIAIntUtility.LANRERIAConvert.ToString(dr1["UnitID"]), LANRERIAIntUtility.LANRERIAConvert.ToString(dr1["UnitName"]));
                    // The per-line sale mode is cast from an integer, like the header SaleMode.
                    itemDetail.POSInfo.POSSalesReturn = (FCAPOSSaleMode)LANRERIAIntUtility.LANRERIAConvert.ToInt32(dr1["POSSalesMode"]);
                    itemDetail.POSInfo.POSKittyType.SetValue(LANRERIAIntUtility.LANRERIAConvert.ToString(dr1["POSKittyID"]), LANRERIAIntUtility.LANRERIAConvert.ToString(dr1["POSKittyName"]));
                    itemDetail.POSInfo.POSAgainstInvoice = LANRERIAIntUtility.LANRERIAConvert.ToString(dr1["POSAgainstInvoice"]);

                    // Line-level posting accounts are read as three ledger and sub-ledger pairs
                    // (posting, inventory and COGS), each from its own Det-suffixed id and name
                    // columns.
                    itemDetail.LineLevelPostingGL.PostingGL.SetValue(LANRERIAIntUtility.LANRERIAConvert.ToString(dr1["GLIDDet"]), LANRERIAIntUtility.LANRERIAConvert.ToString(dr1["GLNameDet"]));
                    itemDetail.LineLevelPostingGL.PostingSL.SetValue(LANRERIAIntUtility.LANRERIAConvert.ToString(dr1["SLIDDet"]), LANRERIAIntUtility.LANRERIAConvert.ToString(dr1["SLNameDet"]));
                    itemDetail.LineLevelPostingGL.InventoryGL.SetValue(LANRERIAIntUtility.LANRERIAConvert.ToString(dr1["InvGLIDDet"]), LANRERIAIntUtility.LANRERIAConvert.ToString(dr1["InvGLNameDet"]));
                    itemDetail.LineLevelPostingGL.InventorySL.SetValue(LANRERIAIntUtility.LANRERIAConvert.ToString(dr1["InvSLIDDet"]), LANRERIAIntUtility.LANRERIAConvert.ToString(dr1["InvSLNameDet"]));
                    itemDetail.LineLevelPostingGL.COGSGL.SetValue(LANRERIAIntUtility.LANRERIAConvert.ToString(dr1["COSGLIDDet"]), LANRERIAIntUtility.LANRERIAConvert.ToString(dr1["COSGLNameDet"]));
                    itemDetail.LineLevelPostingGL.COGSSL.SetValue(LANRERIAIntUtility.LANRERIAConvert.ToString(dr1["COSSLIDDet"]), LANRERIAIntUtility.LANRERIAConvert.ToString(dr1["COSSLNameDet"]));

                    // Line billing figures read the Det-suffixed columns, kept apart from the
                    // header totals read earlier from the same first row.
                    itemDetail.BillingInfo.SaleValue = LANRERIAIntUtility.LANRERIAConvert.ToTransCurrency(LANRERIAIntUtility.LANRERIAConvert.ToDouble(dr1["ItemValueDet"]), exchRate, baseCurID);
                    itemDetail.BillingInfo.Taxable = LANRERIAIntUtility.LANRERIAConvert.ToTransCurrency(LANRERIAIntUtility.LANRERIAConvert.ToDouble(dr1["TaxableAmtDet"]), exchRate, baseCurID);
                    itemDetail.BillingInfo.TaxCode.SetValue(LANRERIAIntUtility.LANRERIAConvert.ToString(dr1["TaxIDDet"]), LANRERIAIntUtility.LANRERIAConvert.ToString(dr1["TaxNameDet"]));
                    itemDetail.BillingInfo.TaxAmount = LANRERIAIntUtility.LANRERIAConvert.ToTransCurrency(LANRERIAIntUtility.LANRERIAConvert.ToDouble(dr1["TaxAmountDet"]), exchRate, baseCurID);
                    itemDetail.BillingInfo.Discount1Value = LANRERIAIntUtility.LANRERIAConvert.ToTransCurrency(LANRERIAIntUtility.LANRERIAConvert.ToDouble(dr1["Discount1Det"]), exchRate, baseCurID);
                    itemDetail.BillingInfo.Discount2Value = LANRERIAIntUtility.LANRERIAConvert.ToTransCurrency(LANRERIAIntUtility.LANRERIAConvert.ToDouble(dr1["Discount2Det"]), exchRate, baseCurID);
                    itemDetail.BillingInfo.Misc1Value = LANRERIAIntUtility.LANRERIAConvert.ToTransCurrency(LANRERIAIntUtility.LANRERIAConvert.ToDouble(dr1["Misc1Det"]), exchRate, baseCurID);
                    itemDetail.BillingInfo.Misc2Value = LANRERIAIntUtility.LANRERIAConvert.ToTransCurrency(LANRERIAIntUtility.LANRERIAConvert.ToDouble(dr1["Misc2Det"]), exchRate, baseCurID);
                    itemDetail.BillingInfo.Misc3Value = LANRERIAIntUtility.LANRERIAConvert.ToTransCurrency(LANRERIAIntUtility.LANRERIAConvert.ToDouble(dr1["Misc3Det"]), exchRate, baseCurID);
                    itemDetail.BillingInfo.Misc4Value = LANRERIAIntUtility.LANRERIAConvert.ToTransCurrency(LANRERIAIntUtility.LANRERIAConvert.ToDouble(dr1["Misc4Det"]), exchRate, baseCurID);
                    itemDetail.BillingInfo.Misc5Value = LANRERIAIntUtility.LANRERIAConvert.ToTransCurrency(LANRERIAIntUtility.LANRERIAConvert.ToDouble(dr1["Misc5Det"]), exchRate, baseCurID);
                    itemDetail.BillingInfo.Misc6Value = LANRERIAIntUtility.LANRERIAConvert.ToTransCurrency(LANRERIAIntUtility.LANRERIAConvert.ToDouble(dr1["Misc6Det"]), exchRate, baseCurID);
                    itemDetail.BillingInfo.Misc7Value = LANRERIAIntUtility.LANRERIAConvert.ToTransCurrency(LANRERIAIntUtility.LANRERIAConvert.ToDouble(dr1["Misc7Det"]), exchRate, baseCurID);
                    itemDetail.BillingInfo.Misc8Value = LANRERIAIntUtility.LANRERIAConvert.ToTransCurrency(LANRERIAIntUtility.LANRERIAConvert.ToDouble(dr1["Misc8Det"]), exchRate, baseCurID);
                    itemDetail.BillingInfo.Misc9Value = LANRERIAIntUtility.LANRERIAConvert.ToTransCurrency(LANRERIAIntUtility.LANRERIAConvert.ToDouble(dr1["Misc9Det"]), exchRate, baseCurID);
                    itemDetail.BillingInfo.Misc10Value = LANRERIAIntUtility.LANRERIAConvert.ToTransCurrency(LANRERIAIntUtility.LANRERIAConvert.ToDouble(dr1["Misc10Det"]), exchRate, baseCurID);
                    // The promotion discount columns have no Det suffix, so each line reads
                    // PromDiscount2 and PromDiscount1 by the same names the header used. On the
                    // first row, header and line values therefore come from the same cells.
                    itemDetail.BillingInfo.CardDiscount = LANRERIAIntUtility.LANRERIAConvert.ToTransCurrency(LANRERIAIntUtility.LANRERIAConvert.ToDouble(dr1["PromDiscount2"]), exchRate, baseCurID);
                    itemDetail.BillingInfo.PromDiscount1 = LANRERIAIntUtility.LANRERIAConvert.ToTransCurrency(LANRERIAIntUtility.LANRERIAConvert.ToDouble(dr1["PromDiscount1"]), exchRate, baseCurID);
                    itemDetail.MRP = LANRERIAIntUtility.LANRERIAConvert.ToTransCurrency(LANRERIAIntUtility.LANRERIAConvert.ToDouble(dr1["MRP"]), exchRate, baseCurID);
                    // MRPValue multiplies the raw MRP by DocQty without the exchange-rate step
                    // applied to MRP on the line above. For example, MRP 50 and DocQty 3 give 150.
                    itemDetail.MRPValue = LANRERIAIntUtility.LANRERIAConvert.ToDouble(dr1["MRP"]) * LANRERIAIntUtility.LANRERIAConvert.ToDouble(dr1["DocQty"]);
                    // RowStatus is cast from the stored integer to the document-status enum.
                    itemDetail.RowStatus = (LANRERIADocumentStatus)LANRERIAIntUtility.LANRERIAConvert.ToInt32(dr1["RowStatus"]);
                    retObj.Detail.Add(itemDetail);
                }

                // The helpers from here on receive the filled Detail list, so they must run after
                // the loop. Each one is followed by a check of strErrorInfo, and the method stops
                // at the first failure.
                DataTable dtDynamicGridInfo = LANRERIAWebSaveDisplayCommonFunction.DisplayMultiDetail(apiData, ID, Vtype, CopyDocumentMode, retObj.Detail, out strErrorInfo);
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return null;
                }

                // Linkage is loaded for this invoice ID with the Out direction, on the same detail
                // list.
                LANRERIAWebSaveDisplayCommonFunction.DisplayLinkage(apiData, ID, Vtype, LANRERIAIntUtility.LANRERIAServiceInOutType.Out, CopyDocumentMode, retObj.Detail, out strErrorInfo);

                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return null;
                }

                // Processed quantities also receive the header's VoucherStatusInfo alongside the
                // lines.
                LANRERIAWebSaveDisplayCommonFunction.DisplayLinkageProcessedQty(apiData, ID, Vtype, CopyDocumentMode, retObj.Detail, retObj.CommonInfo.VoucherStatusInfo, out strErrorInfo);

                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return null;
                }

                // Line-level extras receive the same exchRate and baseCurID as the amounts above,
                // so their conversion matches the rest of the document.
                LANRERIAWebSaveDisplayCommonFunction.DisplayLineItemExtinDetail(apiData, Vtype, ID, exchRate, baseCurID, retObj.Detail, out strErrorInfo);

                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return null;
                }

                // Voucher common data is filled last. InputFor_VoucherAuthorizationInfo is
                // evaluated on the finished object, and the trailing flag is passed as false.
                LANRERIAWebSaveDisplayCommonFunction.DisplayVoucherCommon(apiData, retObj.InputFor_VoucherAuthorizationInfo(), retObj.CommonInfo, out strErrorInfo, false);

                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return null;
                }

                // Reached only when every checked step left strErrorInfo blank.
                return retObj;
            }
            catch (Exception ex)
            {
                // Any exception, such as a DataRow indexer throwing for an absent column name,
                // becomes the message with a null result, the same failure shape as the checks
                // above.
                strErrorInfo = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Builds an alteration view from one query keyed by the ID. Header fields come from the
        /// first row, and each row adds one measurement entry. Lookups here are set with an ID
        /// alone, with no display name.
        /// </summary>
        internal static LANRERIAIntUtility.LANRERIAWebPOSAlterationInfo Display_POSAlteration(APIExtendedData apiData, LANRERIAIntUtility.LANRERIAMenuMaster Vtype, string ID, bool CopyDocumentMode, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;
            LANRERIAServiceRetObject ErrorInfo = new LANRERIAServiceRetObject(LANRERIAServiceError.callBackError, "Error");
            try
            {
                // The rows returned for the alteration subtype carry both the header columns and
                // one point-of-measurement pair each.
                DataSet dsDisplay = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayPOSEtAlteration, apiData.db_name, new object[] { ID }, false, out strErrorInfo, true);

                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return null;
                }

                // A result that IsNotValidDataSet rejects ends here with "Data not Exist", before
                // Rows[0] is read.
                if (LANRERIAIntUtility.LANRERIAValidateData.IsNotValidDataSet(dsDisplay))
                {
                    strErrorInfo = "Data not Exist";
                    return null;
                }

                LANRERIAIntUtility.LANRERIAWebPOSAlterationInfo retObj = new LANRERIAIntUtility.LANRERIAWebPOSAlterationInfo();

                // Every header field below is read from this first row only.
                DataRow dr = dsDisplay.Tables[0].Rows[0];

                retObj.CommonInfo.ID = ID;
                retObj.CommonInfo.VType = Vtype;
                // SetValue is called here with an ID alone, unlike the invoice method, which
                // passes the name too.
                retObj.CommonInfo.Division.SetValue(LANRERIAIntUtility.LANRERIAConvert.ToString(dr["DivisionID"]));
                retObj.Counter.SetValue(LANRERIAIntUtility.LANRERIAConvert.ToString(dr["CounterID"]));

                retObj.CommonInfo.VNo.Display(dr);
                retObj.Party.SetValue(LANRERIAIntUtility.LANRERIAConvert.ToString(dr["PartyID"]));
                retObj.FromWarehouse.SetValue(LANRERIAIntUtility.LANRERIAConvert.ToString(dr["FromWarehouseID"]));
                retObj.AlterWarehouse.SetValue(LANRERIAIntUtility.LANRERIAConvert.ToString(dr["AlterWarehouseID"]));
                retObj.CommonInfo.VDate = LANRERIAIntUtility.LANRERIAConvert.ToDateTimeString(dr["VDate"]);
                retObj.Merchandiser.SetValue(LANRERIAIntUtility.LANRERIAConvert.ToString(dr["MerchandiserID"]));
                retObj.Master.SetValue(LANRERIAIntUtility.LANRERIAConvert.ToString(dr["AlterationMasterID"]));
                retObj.DeliveryDate = LANRERIAIntUtility.LANRERIAConvert.ToDateTimeString(dr["DeliveryDate"]);
                // TrialDate is read from the column spelled TrailDate.
                retObj.TrialDate = LANRERIAIntUtility.LANRERIAConvert.ToDateTimeString(dr["TrailDate"]);
                retObj.DeliveryDescription = LANRERIAIntUtility.LANRERIAConvert.ToString(dr["DeliveryDescription"]);
                retObj.Salesman.SetValue(LANRERIAIntUtility.LANRERIAConvert.ToString(dr["SalesmanID"]));
                // AlterationType comes from the CustInhouseType column. Both this and BasedOn are
                // unchecked integer casts to their enums.
                retObj.AlterationType = (LANRERIAIntUtility.FCAPOSAlterationType)LANRERIAIntUtility.LANRERIAConvert.ToInt32(dr["CustInhouseType"]);
                retObj.BasedOn = (LANRERIAIntUtility.FCAPOSAlterationBasedOn)LANRERIAIntUtility.LANRERIAConvert.ToInt32(dr["BasedOn"]);
                retObj.CommonInfo.Narration = LANRERIAIntUtility.LANRERIAConvert.ToString(dr["Narration"]);
                // Only the first row's VDetailID and ItemID are kept, so the object describes a
                // single altered item however many rows come back.
                retObj.AlterationDetailID = LANRERIAIntUtility.LANRERIAConvert.ToString(dr["VDetailID"]);
                retObj.Item.id = LANRERIAIntUtility.LANRERIAConvert.ToString(dr["ItemID"]);
                retObj.SerialNo = LANRERIAIntUtility.LANRERIAConvert.ToString(dr["SerialNo"]);
                // Charges, Advance and ChargedInBill are read as plain doubles, with none of the
                // exchange-rate conversion the invoice applies.
                retObj.Charges = LANRERIAIntUtility.LANRERIAConvert.ToDouble(dr["Charges"]);
                retObj.Advance = LANRERIAIntUtility.LANRERIAConvert.ToDouble(dr["Advance"]);
                retObj.ChargedInBill = LANRERIAIntUtility.LANRERIAConvert.ToDouble(dr["ChargedInBill"]);
                // Tender details and document extras are loaded by the same helpers the invoice
                // uses, keyed by the alteration's ID.
                retObj.TenderDetail = LANRERIAWebSaveDisplayCommonFunction.DisplayTenderDetail(apiData, retObj.CommonInfo.ID, 1, out strErrorInfo);
                LANRERIAWebSaveDisplayCommonFunction.DisplayDocumentExtin(apiData, retObj.CommonInfo, null, null, null, null, null, out strErrorInfo);

                // Every row, the first included, adds one measurement with its point ID and value
                // in query order. For example, three rows give three entries.
                foreach (System.Data.DataRow dr1 in dsDisplay.Tables[0].Rows)
                {
                    LANRERIAIntUtility.LANRERIAMeasurementInfo ProperyObj = new LANRERIAIntUtility.LANRERIAMeasurementInfo()
                    {
                        PointID = LANRERIAIntUtility.LANRERIAConvert.ToString(dr1["PointOfMeasurementID"]),
                        Measurement = LANRERIAIntUtility.LANRERIAConvert.ToString(dr1["Measurement"])
                    };

                    retObj.MeasurementDetail.Add(ProperyObj);
                }

                // Voucher status is filled last, and the check that follows reads whatever message
                // this call leaves in strErrorInfo.
                LANRERIAWebSaveDisplayCommonFunction.DisplayVoucherCommon(apiData, retObj.InputFor_VoucherAuthorizationInfo(), retObj.CommonInfo, out strErrorInfo, false);

                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return null;
                }

                return retObj;
            }
            catch (Exception ex)
            {
                // Any exception becomes the message with a null result, matching the checked
                // failures.
                strErrorInfo = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Builds a POS payment receipt view from a single header row. There is no per-row loop, so
        /// any further rows in the result are not read.
        /// </summary>
        internal static LANRERIAIntUtility.LANRERIAWebPOSPaymentReceiptInfo Display_POSPaymentReceipt(APIExtendedData apiData, LANRERIAIntUtility.LANRERIAMenuMaster Vtype, string ID, bool CopyDocumentMode, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;
            LANRERIAServiceRetObject ErrorInfo = new LANRERIAServiceRetObject(LANRERIAServiceError.callBackError, "Error");
            try
            {
                // Uses the cash-refund query subtype, keyed by the ID alone.
                DataSet dsDisplay = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayPOSEtCashRefund, apiData.db_name, new object[] { ID }, false, out strErrorInfo, true);

                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return null;
                }

                // A result that IsNotValidDataSet rejects ends here with "Data not Exist", before
                // Rows[0] is read.
                if (LANRERIAIntUtility.LANRERIAValidateData.IsNotValidDataSet(dsDisplay))
                {
                    strErrorInfo = "Data not Exist";
                    return null;
                }

                LANRERIAIntUtility.LANRERIAWebPOSPaymentReceiptInfo retObj = new LANRERIAIntUtility.LANRERIAWebPOSPaymentReceiptInfo();

                // Every field below is read from this first row.
                DataRow dr = dsDisplay.Tables[0].Rows[0];

                retObj.CommonInfo.ID = ID;
                retObj.CommonInfo.VType = Vtype;
                retObj.CommonInfo.Branch.SetValue(LANRERIAIntUtility.LANRERIAConvert.ToString(dr["BranchID"]));
                retObj.CommonInfo.VNo.Display(dr);
                retObj.CommonInfo.VDate = LANRERIAIntUtility.LANRERIAConvert.ToDateTimeString(dr["VDate"]);
                // Counter is filled from the StoreID column.
                retObj.Counter.SetValue(LANRERIAIntUtility.LANRERIAConvert.ToString(dr["StoreID"]));
                retObj.Party.SetValue(LANRERIAIntUtility.LANRERIAConvert.ToString(dr["PartyID"]));
                retObj.CreditNote.SetValue(LANRERIAIntUtility.LANRERIAConvert.ToString(dr["CreditNoteID"]));
                // PaymentType is an unchecked integer cast, so an unknown number is kept as is.
                retObj.PaymentType = (LANRERIAIntUtility.FCAPOSPaymentType)LANRERIAIntUtility.LANRERIAConvert.ToInt32(dr["PaymentType"]);
                // Ledger and SubLedger come from the GLID and SLID columns, as IDs without names.
                retObj.Ledger.SetValue(LANRERIAIntUtility.LANRERIAConvert.ToString(dr["GLID"]));
                retObj.SubLedger.SetValue(LANRERIAIntUtility.LANRERIAConvert.ToString(dr["SLID"]));
                // Balance and PaidAmount are taken as stored, without exchange-rate conversion.
                retObj.Balance = LANRERIAIntUtility.LANRERIAConvert.ToDouble(dr["Balance"]);
                retObj.PaidAmount = LANRERIAIntUtility.LANRERIAConvert.ToDouble(dr["PaidAmount"]);

                // Document extras receive only CommonInfo, with every other section passed as
                // null.
                LANRERIAWebSaveDisplayCommonFunction.DisplayDocumentExtin(apiData, retObj.CommonInfo, null, null, null, null, null, out strErrorInfo);

                // Voucher status is filled last, and the check after it reads the message this
                // call leaves in strErrorInfo.
                LANRERIAWebSaveDisplayCommonFunction.DisplayVoucherCommon(apiData, retObj.InputFor_VoucherAuthorizationInfo(), retObj.CommonInfo, out strErrorInfo, false);

                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return null;
                }

                return retObj;
            }
            catch (Exception ex)
            {
                // Any exception becomes the message with a null result, the same shape as the
                // checked failures.
                strErrorInfo = ex.Message;
                return null;
            }
        }

        #endregion
    }
}
