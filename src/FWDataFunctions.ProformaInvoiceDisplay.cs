/*
 * Loads one stored order-type document by ID and builds a proforma-invoice view model from it,
 * with header, billing totals and one detail entry per returned row. It first builds a SQL
 * fragment for each row's pending linked quantity, choosing the linkage filter from the document's
 * parent type. It then runs a single dataset query, fills the header from the first row and the
 * item details from every row, and passes the same detail list through a fixed chain of shared
 * display helpers for multi-detail, linkage, processed quantity, extra fields, raw/finish,
 * scheduling and voucher data. Each stage reports failure through the out error string. The method
 * returns null as soon as one of the checked stages sets it.
 */
using System;
using System.Data;
using LANRERIAIntUtility;

namespace SyreZa
{
    internal static partial class FWDataFunctions
    {
        #region Display - Other Transactions

        /// <summary>
        /// Returns the filled model, or null with strErrorInfo set when a query, a checked helper
        /// or any exception fails. CopyDocumentMode blanks the row IDs and skips the stored auto
        /// production order link, so the result can seed a new document; the flag is also passed to
        /// the multi-detail, linkage and processed-quantity helpers.
        /// </summary>
        internal static LANRERIAWebProformaInvoiceInfo Display_ProformaInvoice(APIExtendedData apiData, LANRERIAMenuMaster Vtype, string ID, bool CopyDocumentMode, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;
            LANRERIAServiceRetObject errorInfo = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            try
            {
                LANRERIAMenuMaster ParentDocument = LANRERIAConvert.GetParentDocumentOfAmendmendMode(Vtype);

                // Template for the per-row pending quantity: the total DocQty of uncancelled
                // EtLinkage rows that point at this item, either as OrderItemID or as
                // ParentItemID. "{1}" is a literal placeholder filled by string.Replace below, not
                // by string.Format, so it can be extra WHERE conditions or, in the
                // production-order form, a whole expression.
                string RowPendingQryStr = " (Select Sum(DocQty) From EtLinkage Where (OrderItemID = EtOrderFileItems.ID OR ParentItemID = EtOrderFileItems.ID) And ISNULL(CancelFlag,0) = 0 {1}) ";

                string parentVtype = "";
                // For sale-order parents, the four downstream setups are checked in a fixed order:
                // sales quotation, transfer sales quotation, proforma invoice, taxable invoice.
                // The first whose configured parent is Sale_Order decides which linkage VType
                // counts. If none match, parentVtype stays empty and the fallback below applies.
                if (ParentDocument == LANRERIAMenuMaster.Sale_Order || ParentDocument == LANRERIAMenuMaster.Transfer_Sale_Order)
                {
                    if (LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, LANRERIAMenuMaster.Sales_Quotation, out strErrorInfo).ParentDocument == LANRERIAMenuMaster.Sale_Order)
                    {
                        // The enum's GetHashCode supplies the numeric VType code that is compared
                        // with the EtLinkage.VType column.
                        parentVtype = " And EtLinkage.VType = " + LANRERIAMenuMaster.Sales_Quotation.GetHashCode();
                    }
                    else if (LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, LANRERIAMenuMaster.Transfer_Sales_Quotation, out strErrorInfo).ParentDocument == LANRERIAMenuMaster.Sale_Order)
                    {
                        parentVtype = " And EtLinkage.VType = " + LANRERIAMenuMaster.Transfer_Sales_Quotation.GetHashCode();
                    }
                    else if (LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, LANRERIAMenuMaster.Proforma_Invoice, out strErrorInfo).ParentDocument == LANRERIAMenuMaster.Sale_Order)
                    {
                        parentVtype = " And EtLinkage.VType = " + LANRERIAMenuMaster.Proforma_Invoice.GetHashCode();
                    }
                    else if (LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, LANRERIAMenuMaster.Taxable_Invoice, out strErrorInfo).ParentDocument == LANRERIAMenuMaster.Sale_Order)
                    {
                        // For taxable invoices the linked voucher must also be an EtBillFile row
                        // of that VType whose InvoiceType is TaxInvoice, so other invoice types
                        // under the same VType are not counted.
                        parentVtype = " And EtLinkage.VType = " + LANRERIAMenuMaster.Taxable_Invoice.GetHashCode() + " And EtLinkage.VoucherID IN(Select ID From EtBillFile Where VType = " + LANRERIAMenuMaster.Taxable_Invoice.GetHashCode() + " And InvoiceType = " + InvoiceType.TaxInvoice.GetHashCode() + ")";
                    }
                }
                else
                    if (ParentDocument == LANRERIAMenuMaster.Production_Order)
                {
                    // Production orders replace the whole template. When ServiceMaterial is 1, the
                    // pending value is DocQty scaled by the GRN-linked quantity over the summed
                    // quantity of raw-material rows (RawFinish = 0). Example: DocQty 10,
                    // GRN-linked 6, raw-material total 12 gives 10 * 6 / 12 = 5. In every other
                    // case the "{1}" in the Else branch is used, so parentVtype here must be a
                    // complete value, not a filter.
                    RowPendingQryStr = " (Case When EtOrderFile.ServiceMaterial = 1 then "
                        + " (EtOrderFileItems.DocQty * "
                        + " (Select Sum(DocQty) "
                        + " From EtLinkage "
                        + "  Where (OrderItemID = EtOrderFileItems.ID OR ParentItemID = EtOrderFileItems.ID) "
                        + "  And ISNULL(CancelFlag,0) = 0 " + "   And EtLinkage.VType = " + LANRERIAMenuMaster.GRN.GetHashCode() + ") " + "/ "
                        + " (Select Sum(DocQty) From EtOrderFileItemsRMFinishDetail RM Where RM.DetailID = EtOrderFileItems.ID And RawFinish = 0)"

                        + ")  Else " + " {1}  End) ";

                    // Get the Parent Document 
                    LANRERIAMenuMaster ParentDoc = LANRERIAWebGenericUtility.GetParentDocument(apiData, Vtype, default(LANRERIAMenuMaster), out strErrorInfo);
                    // Work and purchase order parents get a full subquery summing linked DocQty
                    // for that parent VType. Any other parent yields the constant 0, so the Else
                    // branch never reads as empty SQL.
                    if (ParentDoc == LANRERIAMenuMaster.Work_Order)
                    {
                        parentVtype = " (Select Sum(DocQty) From EtLinkage Where (OrderItemID = EtOrderFileItems.ID OR ParentItemID = EtOrderFileItems.ID) And ISNULL(CancelFlag,0) = 0 And VType = " + ParentDoc.GetHashCode() + ") ";
                    }
                    else if (ParentDoc == LANRERIAMenuMaster.Purchase_Order)
                    {
                        parentVtype = " (Select Sum(DocQty) From EtLinkage Where (OrderItemID = EtOrderFileItems.ID OR ParentItemID = EtOrderFileItems.ID) And ISNULL(CancelFlag,0) = 0 And VType = " + ParentDoc.GetHashCode() + ") ";
                    }
                    else
                    {
                        parentVtype = "0";
                    }
                }

                // Check Empty Because For Import Data Parent Document will be Null
                if (String.IsNullOrWhiteSpace(parentVtype))
                {
                    // Fallback filter: take the lowest VType among linkage rows whose ParentVType
                    // is this document's type. Only the sale-order branch and the plain branch can
                    // reach it, because the production-order branch always sets a non-empty value.
                    parentVtype = " And EtLinkage.VType in (Select Top 1 ProDoc.VType From EtLinkage ProDoc Where ProDoc.ParentVType = " + Vtype.GetHashCode() + " Order By ProDoc.VType)";
                }

                // After this substitution the fragment is complete. It is passed to the
                // DisplayEtOrder query together with the document ID.
                RowPendingQryStr = RowPendingQryStr.Replace("{1}", parentVtype);
                // This call reassigns strErrorInfo, so error text left by the setup lookups above
                // does not trigger the early return. Only this query's own error does.
                DataSet dsEtOrder = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayEtOrder, apiData.db_name, new object[] { ID, RowPendingQryStr }, false, out strErrorInfo, true);
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return null;
                }
                // A query that succeeds but returns no usable data is reported as "Data not Exist"
                // rather than as an empty model.
                if (LANRERIAValidateData.IsNotValidDataSet(dsEtOrder))
                {
                    strErrorInfo = "Data not Exist";
                    return null;
                }

                // Fetching Inventory Setup
                FCANCompanyDivisionSetup inventory = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strErrorInfo);
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return null;
                }

                LANRERIAWebProformaInvoiceInfo result = new LANRERIAWebProformaInvoiceInfo();
                // The same table is read both for the header (first row) and for the details
                // (every row), so the query result holds one row per item with the header columns
                // repeated on each row.
                DataRow dataRow = dsEtOrder.Tables[0].Rows[0];
                // A missing or zero LocalConvRate becomes 1, so amount and rate conversions always
                // receive a usable rate. Example: a stored 0 or DBNull gives 1, and a stored 82.5
                // stays 82.5.
                double transCovRate = LANRERIAConvert.ToDouble(dataRow["LocalConvRate"]) != 0 ? LANRERIAConvert.ToDouble(dataRow["LocalConvRate"]) : 1;

                result.CommonInfo.ID = ID;
                result.CommonInfo.VType = Vtype;
                result.CommonInfo.Branch.SetValue(LANRERIAConvert.ToString(dataRow["BranchID"]), LANRERIAConvert.ToString(dataRow["BranchName"]));
                result.CommonInfo.Division.SetValue(LANRERIAConvert.ToString(dataRow["DivisionID"]), LANRERIAConvert.ToString(dataRow["DivisionName"]));
                result.Brand.SetValue(LANRERIAConvert.ToString(dataRow["BrandID"]), "");
                result.ForBranch.SetValue(LANRERIAConvert.ToString(dataRow["ForBranchID"]), "");
                result.CommonInfo.VDate = LANRERIAConvert.ToDateTimeString(dataRow["VDate"]);

                if (!CopyDocumentMode)
                {
                    result.AutoProductionOrderID = LANRERIAConvert.ToString(dataRow["POID"]);
                }

                result.Godown.SetValue(LANRERIAConvert.ToString(dataRow["GodownID"]), "");
                result.FromGodown.SetValue(LANRERIAConvert.ToString(dataRow["FromGodownID"]), "");
                result.Party.SetValue(LANRERIAConvert.ToString(dataRow["PartyID"]), LANRERIAConvert.ToString(dataRow["PartyName"]));
                result.SubParty.SetValue(LANRERIAConvert.ToString(dataRow["SubPartyID"]), LANRERIAConvert.ToString(dataRow["SubPartyName"]));

                // The voucher-number object reads its own columns straight from the header row.
                result.CommonInfo.VNo.Display(dataRow);

                // These are plain casts from integers to enums, so an unexpected stored number
                // becomes an undefined enum value without raising an error.
                result.OrderStock = (LANRERIAOrderStock)LANRERIAConvert.ToInt32(dataRow["ServiceMaterial"]);
                result.DomesticForeign = LANRERIAConvert.ToInt32(dataRow["POType"]);
                result.ScheduleType = (LANRERIAScheduleType)LANRERIAConvert.ToInt32(dataRow["ScheduleType"]);
                result.Advance = LANRERIAConvert.ToDouble(dataRow["AdvanceAmount"]);
                result.CommonInfo.ReferenceNo = LANRERIAConvert.ToString(dataRow["RefDocNo"]);
                result.CommonInfo.ReferenceDate = LANRERIAConvert.ToDateTimeString(dataRow["RefDate"]);
                result.PartyInfo.Salesman.SetValue(LANRERIAConvert.ToString(dataRow["SalesmanID"]), LANRERIAConvert.ToString(dataRow["SalesmanName"]));
                result.PartyInfo.Agent.SetValue(LANRERIAConvert.ToString(dataRow["AgentID"]), LANRERIAConvert.ToString(dataRow["AgentName"]));
                result.PartyInfo.MultiPartPayTerms.Advance.PayPercentage = LANRERIAConvert.ToDouble(dataRow["Advance"]);
                result.PartyInfo.MultiPartPayTerms.RetentionPAC.PayPercentage = LANRERIAConvert.ToDouble(dataRow["RetentionPAC"]);
                result.PartyInfo.MultiPartPayTerms.RetentionFAC.PayPercentage = LANRERIAConvert.ToDouble(dataRow["RetentionFAC"]);
                result.PartyInfo.MultiPartPayTerms.Progressive.PayPercentage = LANRERIAConvert.ToDouble(dataRow["Progressive"]);
                result.PartyInfo.MultiPartPayTerms.RetentionOthers.PayPercentage = LANRERIAConvert.ToDouble(dataRow["RetentionOther"]);
                result.PartyInfo.PartyGSTNo = LANRERIAConvert.ToString(dataRow["GSTIN"]);
                result.PartyInfo.PartyGSTDate = LANRERIAConvert.ToDateTimeString(dataRow["GSTEffectiveFrom"]);
                result.PartyInfo.DueDate = LANRERIAConvert.ToDateTimeString(dataRow["DueDate"]);
                result.Currency.SetValue(LANRERIAConvert.ToString(dataRow["CurID"]), LANRERIAConvert.ToString(dataRow["CurName"]));
                result.ConvRate = transCovRate;
                result.SampleType.SetValue(LANRERIAConvert.ToString(dataRow["SampleTypeID"]), "");
                // Only a stored value of exactly 1 counts as billable. Null or any other number
                // gives false.
                result.SampleBillable = LANRERIAConvert.ToInt32(dataRow["Billable"]) == 1;
                result.PDCChequeNo = LANRERIAConvert.ToString(dataRow["PDCChequeNo"]);
                result.CommonInfo.VoucherStatusInfo.ApprovalStatus = (LANRERIAApprovalStatus)LANRERIAConvert.ToInt32(dataRow["ApprovalStatus"]);

                // The currency ID is parsed from the value just assigned to result.Currency. It
                // drives every ToTransCurrency and ToRate conversion below, so the currency must
                // be set before the amounts.
                Guid CurrencyID = LANRERIAConvert.ToGuid(result.Currency.id);
                // Billing Info
                result.BillingInfo.SaleValue = LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(dataRow["SalesValue"]), transCovRate, CurrencyID);
                result.BillingInfo.Taxable = LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(dataRow["TaxableAmt"]), transCovRate, CurrencyID);
                result.BillingInfo.TaxAmount = LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(dataRow["TaxAmount"]), transCovRate, CurrencyID);
                result.BillingInfo.Discount1Value = LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(dataRow["Discount1"]), transCovRate, CurrencyID);
                result.BillingInfo.Discount2Value = LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(dataRow["Discount2"]), transCovRate, CurrencyID);
                result.BillingInfo.Misc1Value = LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(dataRow["Misc1"]), transCovRate, CurrencyID);
                result.BillingInfo.Misc2Value = LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(dataRow["Misc2"]), transCovRate, CurrencyID);
                result.BillingInfo.Misc3Value = LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(dataRow["Misc3"]), transCovRate, CurrencyID);
                result.BillingInfo.Misc4Value = LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(dataRow["Misc4"]), transCovRate, CurrencyID);
                result.BillingInfo.Misc5Value = LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(dataRow["Misc5"]), transCovRate, CurrencyID);
                result.BillingInfo.Misc6Value = LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(dataRow["Misc6"]), transCovRate, CurrencyID);
                result.BillingInfo.Misc7Value = LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(dataRow["Misc7"]), transCovRate, CurrencyID);
                result.BillingInfo.Misc8Value = LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(dataRow["Misc8"]), transCovRate, CurrencyID);
                result.BillingInfo.Misc9Value = LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(dataRow["Misc9"]), transCovRate, CurrencyID);
                result.BillingInfo.Misc10Value = LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(dataRow["Misc10"]), transCovRate, CurrencyID);
                result.BillingInfo.AssessibleValue = LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(dataRow["AssessibleValue"]), transCovRate, CurrencyID);
                result.BillingInfo.TCSValue = LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(dataRow["TCS"]), transCovRate, CurrencyID);
                result.BillingInfo.BillAmount = LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(dataRow["OrderAmount"]), transCovRate, CurrencyID);
                result.BillingInfo.RoundOffValue = LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(dataRow["RoundOff"]), transCovRate, CurrencyID);
                result.BillingInfo.TaxCode.SetValue(LANRERIAConvert.ToString(dataRow["TaxID"]), LANRERIAConvert.ToString(dataRow["TaxName"]));
                result.CommonInfo.Narration = LANRERIAConvert.ToString(dataRow["Narration"]);
                // Document-level extra fields are filled into the shared CommonInfo, UDF,
                // logistic, party and billing objects. The error text from this call is not
                // tested, and the next checked helper call reassigns strErrorInfo.
                result.DocumentExtraInfo = LANRERIAWebSaveDisplayCommonFunction.DisplayDocumentExtin(apiData, result.CommonInfo, result.DocumentUDF,
                                                                                                result.LogisticInfo, result.PartyInfo,
                                                                                                result.BillingInfo, null, out strErrorInfo);

                // Item Data
                foreach (DataRow dtltRow in dsEtOrder.Tables[0].Rows)
                {
                    // In copy mode every row gets the empty GUID as its ID, so the copied rows do
                    // not reuse the stored detail IDs.
                    LANRERIAWebDocItemDetail dt = new LANRERIAWebDocItemDetail
                    {
                        ID = (CopyDocumentMode) ? Guid.Empty.ToString() : LANRERIAConvert.ToString(dtltRow["DetailID"]),
                    };
                    dt.Item.SetValue(LANRERIAConvert.ToString(dtltRow["ItemID"]), LANRERIAConvert.ToString(dtltRow["ItemName"]));
                    dt.SubItem.SetValue(LANRERIAConvert.ToString(dtltRow["SubItemID"]), LANRERIAConvert.ToString(dtltRow["SubItemName"]));

                    // Item UI Property Data
                    dt.ItemUIProperty = LANRERIAWebGetItemInfo.DisplayItemUIProperty(apiData, Vtype, dt.Item.id, dt.SubItem.id, out strErrorInfo);

                    dt.DocUnit.SetValue(LANRERIAConvert.ToString(dtltRow["UnitID"]), LANRERIAConvert.ToString(dtltRow["UnitName"]));
                    dt.UPC.SetValue(LANRERIAConvert.ToString(dtltRow["UPCID"]), LANRERIAConvert.ToString(dtltRow["UPCName"]));
                    dt.DocQty = LANRERIAConvert.ToDouble(dtltRow["DocQty"]);
                    dt.StkQty = LANRERIAConvert.ToDouble(dtltRow["StockQty"]);
                    dt.GPackQty = LANRERIAConvert.ToDouble(dtltRow["GPQty"]);
                    dt.PackQty = LANRERIAConvert.ToDouble(dtltRow["PackQty"]);
                    dt.ForceCloseQty = LANRERIAConvert.ToDouble(dtltRow["ForceCloseQty"]);
                    // The rate is converted with the same rate and currency as the amounts, using
                    // the configured number of item-rate decimal places.
                    dt.Rate = LANRERIAConvert.ToRate(inventory.Inventory.ItemRateDecimal, LANRERIAConvert.ToDouble(dtltRow["Rate"]), transCovRate, CurrencyID);
                    // Amount and the row's SaleValue are both taken from the ItemValueDet column.
                    dt.Amount = LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(dtltRow["ItemValueDet"]), transCovRate, CurrencyID);

                    dt.BillingInfo.SaleValue = LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(dtltRow["ItemValueDet"]), transCovRate, CurrencyID);
                    dt.BillingInfo.Taxable = LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(dtltRow["TaxableAmtDet"]), transCovRate, CurrencyID);
                    dt.BillingInfo.TaxCode.SetValue(LANRERIAConvert.ToString(dtltRow["TaxIDDet"]), LANRERIAConvert.ToString(dtltRow["TaxNameDet"]));
                    dt.BillingInfo.TaxAmount = LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(dtltRow["TaxAmountDet"]), transCovRate, CurrencyID);
                    dt.BillingInfo.Discount1Value = LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(dtltRow["Discount1Det"]), transCovRate, CurrencyID);
                    dt.BillingInfo.Discount2Value = LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(dtltRow["Discount2Det"]), transCovRate, CurrencyID);
                    dt.BillingInfo.Misc1Value = LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(dtltRow["Misc1Det"]), transCovRate, CurrencyID);
                    dt.BillingInfo.Misc2Value = LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(dtltRow["Misc2Det"]), transCovRate, CurrencyID);
                    dt.BillingInfo.Misc3Value = LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(dtltRow["Misc3Det"]), transCovRate, CurrencyID);
                    dt.BillingInfo.Misc4Value = LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(dtltRow["Misc4Det"]), transCovRate, CurrencyID);
                    dt.BillingInfo.Misc5Value = LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(dtltRow["Misc5Det"]), transCovRate, CurrencyID);
                    dt.BillingInfo.Misc6Value = LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(dtltRow["Misc6Det"]), transCovRate, CurrencyID);
                    dt.BillingInfo.Misc7Value = LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(dtltRow["Misc7Det"]), transCovRate, CurrencyID);
                    dt.BillingInfo.Misc8Value = LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(dtltRow["Misc8Det"]), transCovRate, CurrencyID);
                    dt.BillingInfo.Misc9Value = LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(dtltRow["Misc9Det"]), transCovRate, CurrencyID);
                    dt.BillingInfo.Misc10Value = LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(dtltRow["Misc10Det"]), transCovRate, CurrencyID);

                    dt.MRP = LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(dtltRow["MRP"]), transCovRate, CurrencyID);
                    // MRPValue multiplies the raw MRP column by DocQty without conversion.
                    // Example: MRP 50 and DocQty 4 give 200, whatever the conversion rate.
                    dt.MRPValue = LANRERIAConvert.ToDouble(dtltRow["MRP"]) * LANRERIAConvert.ToDouble(dtltRow["DocQty"]);
                    dt.ExtraTolerencePer = LANRERIAConvert.ToDouble(dtltRow["ExtraTolerencePer"]);
                    dt.ItemDetailCustomFields.GarProcessLoss = LANRERIAConvert.ToDouble(dtltRow["GarProcessLoss"]);
                    dt.BillingInfo.AssessibleValue = LANRERIAConvert.ToDouble(dtltRow["AssessableAmount"]);
                    dt.ItemDetailCustomFields.CostSheet.SetValue(LANRERIAConvert.ToString(dtltRow["CostSheetID"]), LANRERIAConvert.ToString(dtltRow["CostSheetName"]));
                    // The stored row status is cast to the document status enum for each line.
                    dt.RowStatus = (LANRERIADocumentStatus)LANRERIAConvert.ToInt32(dtltRow["RowStatus"]);
                    // Every later helper works on this same detail list, so all rows must be added
                    // before the chain below starts.
                    result.Detail.Add(dt);
                }

                //Multi Detail Fetch
                DataTable RMFinisstabale = LANRERIAWebSaveDisplayCommonFunction.DisplayMultiDetail(apiData, ID, Vtype, CopyDocumentMode, result.Detail, out strErrorInfo);
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return null;
                }

                // Linkage is read in the Out direction for this document. The parent documents
                // found are shown on the UI, and the detail rows are updated with their links.
                result.ParentDocumentOnUI = LANRERIAWebSaveDisplayCommonFunction.DisplayLinkage(apiData, ID, Vtype, LANRERIAServiceInOutType.Out, CopyDocumentMode, result.Detail, out strErrorInfo);
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return null;
                }
                // Linkage Pending Quantity
                LANRERIAWebSaveDisplayCommonFunction.DisplayLinkageProcessedQty(apiData, ID, Vtype, CopyDocumentMode, result.Detail, result.CommonInfo.VoucherStatusInfo, out strErrorInfo);
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return null;
                }

                // Line-level extra fields are converted with the same rate and currency ID as the
                // rest of the document.
                LANRERIAWebSaveDisplayCommonFunction.DisplayLineItemExtinDetail(apiData, Vtype, ID, transCovRate, CurrencyID, result.Detail, out strErrorInfo);
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return null;
                }

                // Raw and finished material lines are attached to the details from the
                // multi-detail table fetched earlier, rather than being queried again here.
                LANRERIAWebSaveDisplayCommonFunction.DisplayRawFinishDetail(apiData, ID, RMFinisstabale, result.Detail, out strErrorInfo);
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return null;
                }

                // Delivery schedules stored for this document are attached to the detail rows.
                LANRERIAWebSaveDisplayCommonFunction.DisplayEtOrderScheduling(apiData, Vtype, ID, result.Detail, out strErrorInfo);
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return null;
                }

                // Voucher-wide common data is filled in last, using authorization input built from
                // the model as it stands at this point.
                LANRERIAWebSaveDisplayCommonFunction.DisplayVoucherCommon(apiData, result.InputFor_VoucherAuthorizationInfo(), result.CommonInfo, out strErrorInfo, false);
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return null;
                }
                // The model is returned only after every checked stage has left strErrorInfo
                // blank.
                return result;
            }
            catch (Exception ex)
            {
                // Any exception is turned into its message and a null result, the same contract
                // the checked early returns follow.
                strErrorInfo = ex.Message;
                return null;
            }
        }
        #endregion Display - Other Transactions
    }
}
