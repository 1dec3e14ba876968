/*
 * Loads one saved invoice-type document by its ID and rebuilds it as a LANRERIAWebInvoiceInfo for
 * display or for copying into a new document. Display_Invoice runs one query whose first row
 * supplies the header fields and whose every row becomes a detail line, converting stored amounts
 * with the row's conversion rate and currency through LANRERIAConvert. It then hands the partly
 * built object, above all its Detail list, to a chain of LANRERIAWebSaveDisplayCommonFunction
 * helpers that fill in extra info, tenders, TDS, linkage, batches and authorization in a fixed
 * order. Errors are reported by returning null with the reason placed in the out string.
 */
using static SyreZa.FCADBQueries;
using LANRERIAIntUtility;
using Integration;
using System;
using System.Collections.Generic;
using System.Data;
using System.Web.UI;

namespace SyreZa
{
    internal static partial class FWDataFunctions
    {
        /// <summary>
        /// Vtype is stored on the result and passed to the item, linkage and batch helpers;
        /// CopyDocumentMode changes how detail IDs are filled here and is forwarded to each linkage
        /// and batch helper.
        /// </summary>
        internal static LANRERIAWebInvoiceInfo Display_Invoice(APIExtendedData apiData, LANRERIAMenuMaster Vtype, string ID,
            bool CopyDocumentMode, out string strErrorInfo)
        {
            // Callers read an empty strErrorInfo alongside a non-null result as success, so it
            // starts empty and every early exit below sets or keeps a message before returning
            // null.
            strErrorInfo = string.Empty;

            LANRERIAServiceRetObject lanreriaServiceRetObject = new LANRERIAServiceRetObject(LANRERIAServiceError.e_ExceptionOccured,
                "Error");
            try
            {
                // The ID is passed as a query parameter, and the returned first table holds one
                // row per detail line, with header columns read from its first row.
                DataSet dsInvoice = LANRERIAWebDataUtility.GetData(LANRERIAGetQuerySubType.DisplayEtInvoice, apiData.db_name,
                    new object[]
                       {
                           ID
                       }, false, out strErrorInfo, true);

                // A query failure is reported through strErrorInfo rather than an exception, so it
                // is checked before the data set is touched.
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return null;
                }

                // An empty or invalid data set means no document matched the ID; Rows[0] below
                // would throw without this check.
                if (LANRERIAValidateData.IsNotValidDataSet(dsInvoice))
                {
                    strErrorInfo = "Data not Exist";
                    return null;
                }

                // The company division setup is loaded before any mapping because its
                // Inventory.ItemRateDecimal is needed when each detail line's rate is converted.
                FCANCompanyDivisionSetup companyDivisionSetup =
                    LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strErrorInfo);
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return null;
                }

                LANRERIAWebInvoiceInfo LANRERIAWebInvoiceInfo = new LANRERIAWebInvoiceInfo();

                // Header values are taken from the first row only; the same row is read again
                // later as the first detail line.
                DataRow dr = dsInvoice.Tables[0].Rows[0];

                // A stored rate of 0 is replaced by 1 so later conversions use a neutral rate; for
                // example 0 becomes 1, while 82.5 stays 82.5. The same ConvRate is used for every
                // header and line amount.
                double ConvRate = LANRERIAConvert.ToDouble(dr["LocalConvRate"]) != 0
                    ? LANRERIAConvert.ToDouble(dr["LocalConvRate"])
                    : 1; //double will never be null
                LANRERIAWebInvoiceInfo.CommonInfo.ID = ID;
                LANRERIAWebInvoiceInfo.CommonInfo.VType = Vtype;
                LANRERIAWebInvoiceInfo.CommonInfo.Branch.SetValue(LANRERIAConvert.ToString(dr["BranchID"]),
                    LANRERIAConvert.ToString(dr["BranchName"]));
                LANRERIAWebInvoiceInfo.CommonInfo.Division.SetValue(LANRERIAConvert.ToString(dr["DivisionID"]),
                    LANRERIAConvert.ToString(dr["DivisionName"]));
                LANRERIAWebInvoiceInfo.Brand.SetValue(LANRERIAConvert.ToString(dr["BrandID"]),
                    LANRERIAConvert.ToString(dr["BrandName"]));
                LANRERIAWebInvoiceInfo.CommonInfo.VDate = LANRERIAConvert.ToDateTimeString(dr["VDate"]);
                // The voucher number reads its own columns straight from the row instead of being
                // mapped field by field here.
                LANRERIAWebInvoiceInfo.CommonInfo.VNo.Display(dr);
                // Only the destination branch ID is set; its name is left blank because the query
                // row supplies no name column for it, and ToGodown below is handled the same way.
                LANRERIAWebInvoiceInfo.ToBranch.SetValue(LANRERIAConvert.ToString(dr["ToBranchID"]), "");
                LANRERIAWebInvoiceInfo.Godown.SetValue(LANRERIAConvert.ToString(dr["GodownID"]),
                    LANRERIAConvert.ToString(dr["GodownName"]));
                LANRERIAWebInvoiceInfo.ToGodown.SetValue(LANRERIAConvert.ToString(dr["ToGodownID"]), "");
                LANRERIAWebInvoiceInfo.CommonInfo.ReferenceNo = LANRERIAConvert.ToString(dr["RefDocNo"]);
                LANRERIAWebInvoiceInfo.CommonInfo.ReferenceDate = LANRERIAConvert.ToDateTimeString(dr["RefDate"]);
                LANRERIAWebInvoiceInfo.Party.SetValue(LANRERIAConvert.ToString(dr["PartyID"]),
                    LANRERIAConvert.ToString(dr["PartyName"]));
                LANRERIAWebInvoiceInfo.SubParty.SetValue(LANRERIAConvert.ToString(dr["SubPartyID"]),
                    LANRERIAConvert.ToString(dr["SubPartyName"]));
                LANRERIAWebInvoiceInfo.Employee.SetValue(LANRERIAConvert.ToString(dr["EmployeeID"]),
                    LANRERIAConvert.ToString(dr["EmployeeName"]));
                // The stored integer is cast straight to the enum, so a value outside the enum's
                // members is kept as is rather than rejected.
                LANRERIAWebInvoiceInfo.CashCredit = (LANRERIAPayType)LANRERIAConvert.ToInt32(dr["PayType"]);
                LANRERIAWebInvoiceInfo.GSTType = LANRERIAConvert.ToInt32(dr["GSTType"]);
                LANRERIAWebInvoiceInfo.CreditNoteReason =
                    (LANRERIAReasonForIssueNote)LANRERIAConvert.ToInt32(dr["Reason"]); //credit, debit
                LANRERIAWebInvoiceInfo.PartyInfo.PartyEndUserDetail.GSTNo = LANRERIAConvert.ToString(dr["ECommPartyGST"]);

                LANRERIAWebInvoiceInfo.LogisticInfo.Distance = LANRERIAConvert.ToInt32(dr["Distance"]);
                LANRERIAWebInvoiceInfo.LogisticInfo.DutyDrawBack = LANRERIAConvert.ToString(dr["DutyDrawBack"]);
                LANRERIAWebInvoiceInfo.LogisticInfo.MarineInsurance.id = LANRERIAConvert.ToString(dr["MarineInsuranceID"]);

                // Custom seal numbers are loaded only for Export documents; every other type
                // leaves CustomSealNo unset.
                if (LANRERIAWebInvoiceInfo.CommonInfo.VType == LANRERIAMenuMaster.Export)
                {
                    // The ID is embedded in the SQL text with backslashes doubled and single
                    // quotes doubled, so an ID containing a quote such as a'b is sent as a''b
                    // inside the literal.
                    DataSet dsCustomSealNO =
                        GetMiscData(
                            "Select BD.SealNo, EtCustomSealNoDetail.ID as ID  From EtCustomSealBillDetail BD  LEFT OUTER JOIN EtCustomSealNoDetail ON EtCustomSealNoDetail.SealNo = BD.SealNo  Where BD.BillID = '" +
                            (ID ?? string.Empty).Replace("\\", "\\\\").Replace("'", "''") + "'", apiData.db_name,
                            out strErrorInfo, true);

                    string sCustomSealNo = string.Empty;

                    if (!LANRERIAValidateData.IsNotValidDataSet(dsInvoice))
                    {
                        // Each seal row's ID is appended with a trailing comma; for two rows with
                        // IDs A and B the string becomes "A,B,".
                        foreach (DataRow drCustomSealNO in dsCustomSealNO.Tables[0].Rows)
                        {
                            sCustomSealNo += LANRERIAConvert.ToString(drCustomSealNO["ID"]) + ",";
                        }

                        // With no seal rows the string stays empty and nothing is assigned;
                        // otherwise the final comma is cut, turning "A,B," into "A,B".
                        if (!string.IsNullOrWhiteSpace(sCustomSealNo))
                        {
                            LANRERIAWebInvoiceInfo.LogisticInfo.CustomSealNo =
                                sCustomSealNo.Remove(sCustomSealNo.Length - 1);
                        }
                    }
                }

                // The header posting accounts are set as ID and name pairs; the detail loop sets
                // matching line-level accounts from the Det-suffixed columns.
                LANRERIAWebInvoiceInfo.DocumentPostingGL.PostingGL.SetValue(LANRERIAConvert.ToString(dr["GLID"]),
                    LANRERIAConvert.ToString(dr["GLName"]));
                LANRERIAWebInvoiceInfo.DocumentPostingGL.PostingSL.SetValue(LANRERIAConvert.ToString(dr["SLID"]),
                    LANRERIAConvert.ToString(dr["SLName"]));
                LANRERIAWebInvoiceInfo.DocumentPostingGL.InventoryGL.SetValue(LANRERIAConvert.ToString(dr["InventoryGLID"]),
                    LANRERIAConvert.ToString(dr["InventoryGLName"]));
                LANRERIAWebInvoiceInfo.DocumentPostingGL.InventorySL.SetValue(LANRERIAConvert.ToString(dr["InventorySLID"]),
                    LANRERIAConvert.ToString(dr["InventorySLName"]));
                LANRERIAWebInvoiceInfo.DocumentPostingGL.COGSGL.SetValue(LANRERIAConvert.ToString(dr["COSGLID"]),
                    LANRERIAConvert.ToString(dr["COSGLName"]));
                LANRERIAWebInvoiceInfo.DocumentPostingGL.COGSSL.SetValue(LANRERIAConvert.ToString(dr["COSSLID"]),
                    LANRERIAConvert.ToString(dr["COSSLName"]));
                // Currency must be set before CurID is derived from it below, because every
                // converted amount depends on that ID.
                LANRERIAWebInvoiceInfo.Currency.SetValue(LANRERIAConvert.ToString(dr["CurID"]),
                    LANRERIAConvert.ToString(dr["CurName"]));
                LANRERIAWebInvoiceInfo.ConvRate = ConvRate;

                LANRERIAWebInvoiceInfo.PartyInfo.DueDate = LANRERIAConvert.ToDateTimeString(dr["DueDate"]);
                LANRERIAWebInvoiceInfo.PartyInfo.Salesman.SetValue(LANRERIAConvert.ToString(dr["SalesmanID"]),
                    LANRERIAConvert.ToString(dr["SalesmanName"]));
                LANRERIAWebInvoiceInfo.PartyInfo.Agent.SetValue(LANRERIAConvert.ToString(dr["AgentID"]),
                    LANRERIAConvert.ToString(dr["AgentName"]));
                LANRERIAWebInvoiceInfo.PartyInfo.PartyGSTNo = LANRERIAConvert.ToString(dr["GSTIN"]);
                LANRERIAWebInvoiceInfo.PartyInfo.PartyGSTDate = LANRERIAConvert.ToDateTimeString(dr["GSTEffectiveFrom"]);
                // Only a stored value of exactly 1 counts as applicable; 0, 2 or any other number
                // gives false.
                LANRERIAWebInvoiceInfo.RCMApplicable = LANRERIAConvert.ToInt32(dr["RCMApplicable"]) == 1;
                LANRERIAWebInvoiceInfo.CommonInfo.VoucherStatusInfo.ApprovalStatus =
                    (LANRERIAApprovalStatus)LANRERIAConvert.ToInt32(dr["MasterApprovalStatus"]);


                // CurID is parsed once from the currency just set and reused for all header and
                // detail conversions and for the line extra-info helper.
                Guid CurID = LANRERIAConvert.ToGuid(LANRERIAWebInvoiceInfo.Currency.id);
                // Each header amount is read as a double and passed with ConvRate and CurID
                // through ToTransCurrency, so all BillingInfo values share one currency basis.
                LANRERIAWebInvoiceInfo.BillingInfo.SaleValue =
                    LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(dr["SalesValue"]), ConvRate, CurID);
                LANRERIAWebInvoiceInfo.BillingInfo.Taxable =
                    LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(dr["TaxableAmt"]), ConvRate, CurID);
                LANRERIAWebInvoiceInfo.BillingInfo.TaxAmount =
                    LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(dr["TaxAmount"]), ConvRate, CurID);
                LANRERIAWebInvoiceInfo.BillingInfo.Discount1Value =
                    LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(dr["Discount1"]), ConvRate, CurID);
                LANRERIAWebInvoiceInfo.BillingInfo.Discount2Value =
                    LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(dr["Discount2"]), ConvRate, CurID);
                LANRERIAWebInvoiceInfo.BillingInfo.Misc1Value =
                    LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(dr["Misc1"]), ConvRate, CurID);
                LANRERIAWebInvoiceInfo.BillingInfo.Misc2Value =
                    LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(dr["Misc2"]), ConvRate, CurID);
                LANRERIAWebInvoiceInfo.BillingInfo.Misc3Value =
                    LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(dr["Misc3"]), ConvRate, CurID);
                LANRERIAWebInvoiceInfo.BillingInfo.Misc4Value =
                    LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(dr["Misc4"]), ConvRate, CurID);
                LANRERIAWebInvoiceInfo.BillingInfo.Misc5Value =
                    LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(dr["Misc5"]), ConvRate, CurID);
                LANRERIAWebInvoiceInfo.BillingInfo.Misc6Value =
                    LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(dr["Misc6"]), ConvRate, CurID);
                LANRERIAWebInvoiceInfo.BillingInfo.Misc7Value =
                    LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(dr["Misc7"]), ConvRate, CurID);
                LANRERIAWebInvoiceInfo.BillingInfo.Misc8Value =
                    LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(dr["Misc8"]), ConvRate, CurID);
                LANRERIAWebInvoiceInfo.BillingInfo.Misc9Value =
                    LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(dr["Misc9"]), ConvRate, CurID);
                LANRERIAWebInvoiceInfo.BillingInfo.Misc10Value =
                    LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(dr["Misc10"]), ConvRate, CurID);
                LANRERIAWebInvoiceInfo.BillingInfo.AssessibleValue =
                    LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(dr["AssessibleValue"]), ConvRate, CurID);
                LANRERIAWebInvoiceInfo.BillingInfo.TCSValue =
                    LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(dr["TCS"]), ConvRate, CurID);
                LANRERIAWebInvoiceInfo.BillingInfo.BillAmount =
                    LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(dr["BillAmount"]), ConvRate, CurID);
                LANRERIAWebInvoiceInfo.BillingInfo.RoundOffValue =
                    LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(dr["RoundOff"]), ConvRate, CurID);

                //Billing Info
                LANRERIAWebInvoiceInfo.BillingInfo.TaxCode.SetValue(LANRERIAConvert.ToString(dr["TaxID"]),
                    LANRERIAConvert.ToString(dr["TaxName"]));
                // CardDiscount is filled from the PromDiscount2 column, not from a column named
                // after it; the detail loop maps it the same way.
                LANRERIAWebInvoiceInfo.BillingInfo.CardDiscount =
                    LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(dr["PromDiscount2"]), ConvRate, CurID);
                LANRERIAWebInvoiceInfo.BillingInfo.PromDiscount1 =
                    LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(dr["PromDiscount1"]), ConvRate, CurID);
                LANRERIAWebInvoiceInfo.BillingInfo.AdvanceAmount =
                    LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(dr["AdvanceAmount"]), ConvRate, CurID);
                LANRERIAWebInvoiceInfo.BillingInfo.Retention1Amount =
                    LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(dr["Retention1"]), ConvRate, CurID);
                LANRERIAWebInvoiceInfo.BillingInfo.Retention2Amount =
                    LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(dr["Retention2"]), ConvRate, CurID);
                LANRERIAWebInvoiceInfo.BillingInfo.RetentionOther =
                    LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(dr["RetentionOther"]), ConvRate, CurID);
                LANRERIAWebInvoiceInfo.BillingInfo.ClaimedAmount =
                    LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(dr["AmountClaimed"]), ConvRate, CurID);
                // Net amount is derived from the already converted values: with BillAmount 1000,
                // AdvanceAmount 200, Retention1 50, Retention2 30 and RetentionOther 20 it is 1000
                // - 200 - 50 - 30 - 20 = 700. ClaimedAmount is not part of it.
                LANRERIAWebInvoiceInfo.BillingInfo.BillNetAmount = LANRERIAWebInvoiceInfo.BillingInfo.BillAmount -
                                                              LANRERIAWebInvoiceInfo.BillingInfo.AdvanceAmount -
                                                              LANRERIAWebInvoiceInfo.BillingInfo.Retention1Amount -
                                                              LANRERIAWebInvoiceInfo.BillingInfo.Retention2Amount -
                                                              LANRERIAWebInvoiceInfo.BillingInfo.RetentionOther;

                LANRERIAWebInvoiceInfo.CommonInfo.Narration = LANRERIAConvert.ToString(dr["Narration"]);

                // Extra document info is built from the common, UDF, logistic, party and billing
                // sections, so it must run after those sections are filled above.
                LANRERIAWebInvoiceInfo.DocumentExtraInfo = LANRERIAWebSaveDisplayCommonFunction.DisplayDocumentExtin(
                    apiData, LANRERIAWebInvoiceInfo.CommonInfo, LANRERIAWebInvoiceInfo.DocumentUDF,
                    LANRERIAWebInvoiceInfo.LogisticInfo, LANRERIAWebInvoiceInfo.PartyInfo,
                    LANRERIAWebInvoiceInfo.BillingInfo, null, out strErrorInfo);

                // Tender detail is looked up by the document ID and scaled with the same
                // conversion rate as the header amounts.
                LANRERIAWebInvoiceInfo.TenderDetail = LANRERIAWebSaveDisplayCommonFunction.DisplayTenderDetail(apiData,
                    LANRERIAWebInvoiceInfo.CommonInfo.ID, LANRERIAWebInvoiceInfo.ConvRate, out strErrorInfo);

                // TDS info receives the same rate and currency as the billing amounts so its
                // values line up with them.
                LANRERIAWebInvoiceInfo.TDSInfo = Display_TDSInfo(apiData, ID, LANRERIAWebInvoiceInfo.ConvRate,
                            LANRERIAConvert.ToGuid(LANRERIAWebInvoiceInfo.Currency.id), out strErrorInfo);
                LANRERIAWebInvoiceInfo.BillAdjustmentDetail =
                    LANRERIAWebSaveDisplayCommonFunction.DisplayBillOutstandingDetail(apiData, "",
                        LANRERIAWebInvoiceInfo.CommonInfo.ID, out strErrorInfo);

                // Every row of the first table becomes a detail line, including the first row that
                // already supplied the header.
                foreach (DataRow drDetail in dsInvoice.Tables[0].Rows)
                {
                    LANRERIAWebDocItemDetail LANRERIAWebDocItemDetail = new LANRERIAWebDocItemDetail();
                    // In copy mode each line gets the empty GUID as its ID instead of the source
                    // row's DetailID, so copied lines do not carry the original line identity.
                    LANRERIAWebDocItemDetail.ID = CopyDocumentMode
                        ? Guid.Empty.ToString()
                        : LANRERIAConvert.ToString(drDetail["DetailID"]);
                    LANRERIAWebDocItemDetail.Item.SetValue(LANRERIAConvert.ToString(drDetail["ItemID"]),
                        LANRERIAConvert.ToString(drDetail["ItemName"]));
                    LANRERIAWebDocItemDetail.SubItem.SetValue(LANRERIAConvert.ToString(drDetail["SubItemID"]),
                        LANRERIAConvert.ToString(drDetail["SubItemName"]));
                    LANRERIAWebDocItemDetail.UPC.SetValue(LANRERIAConvert.ToString(drDetail["UPCID"]),
                        LANRERIAConvert.ToString(drDetail["UPCName"]));
                    LANRERIAWebDocItemDetail.DocQty = LANRERIAConvert.ToDouble(drDetail["DocQty"]);
                    LANRERIAWebDocItemDetail.StkQty = LANRERIAConvert.ToDouble(drDetail["StockQty"]);
                    LANRERIAWebDocItemDetail.GPackQty = LANRERIAConvert.ToDouble(drDetail["GPQty"]);
                    LANRERIAWebDocItemDetail.PackQty = LANRERIAConvert.ToDouble(drDetail["PackQty"]);

                    // Rates go through ToRate with the division's item rate decimal setting rather
                    // than ToTransCurrency, so unit rates follow their own decimal precision.
                    LANRERIAWebDocItemDetail.Rate = LANRERIAConvert.ToRate(
                        companyDivisionSetup.Inventory.ItemRateDecimal,
                        LANRERIAConvert.ToDouble(drDetail["Rate"]), ConvRate, CurID);

                    LANRERIAWebDocItemDetail.Amount =
                        LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(drDetail["ItemValue"]), ConvRate, CurID);
                    // UI properties are fetched per line using the item and sub-item IDs set just
                    // above, so this call must stay after those SetValue calls.
                    LANRERIAWebDocItemDetail.ItemUIProperty =
                        LANRERIAWebGetItemInfo.DisplayItemUIProperty(apiData, Vtype, LANRERIAWebDocItemDetail.Item.id,
                            LANRERIAWebDocItemDetail.SubItem.id, out strErrorInfo);

                    LANRERIAWebDocItemDetail.DocUnit.SetValue(LANRERIAConvert.ToString(drDetail["UnitID"]),
                        LANRERIAConvert.ToString(drDetail["UnitName"]));

                    LANRERIAWebDocItemDetail.LineLevelPostingGL.PostingGL.SetValue(
                        LANRERIAConvert.ToString(drDetail["GLIDDet"]), LANRERIAConvert.ToString(drDetail["GLNameDet"]));
                    LANRERIAWebDocItemDetail.LineLevelPostingGL.PostingSL.SetValue(
                        LANRERIAConvert.ToString(drDetail["SLIDDet"]), LANRERIAConvert.ToString(drDetail["SLNameDet"]));
                    LANRERIAWebDocItemDetail.LineLevelPostingGL.InventoryGL.SetValue(
                        LANRERIAConvert.ToString(drDetail["InvGLIDDet"]), LANRERIAConvert.ToString(drDetail["InvGLNameDet"]));
                    LANRERIAWebDocItemDetail.LineLevelPostingGL.InventorySL.SetValue(
                        LANRERIAConvert.ToString(drDetail["InvSLIDDet"]), LANRERIAConvert.ToString(drDetail["InvSLNameDet"]));
                    LANRERIAWebDocItemDetail.LineLevelPostingGL.COGSGL.SetValue(
                        LANRERIAConvert.ToString(drDetail["COSGLIDDet"]), LANRERIAConvert.ToString(drDetail["COSGLNameDet"]));
                    LANRERIAWebDocItemDetail.LineLevelPostingGL.COGSSL.SetValue(
                        LANRERIAConvert.ToString(drDetail["COSSLIDDet"]), LANRERIAConvert.ToString(drDetail["COSSLNameDet"]));
                    // A line's SaleValue comes from ItemValue, the same column used for Amount
                    // above.
                    LANRERIAWebDocItemDetail.BillingInfo.SaleValue = LANRERIAConvert.ToTransCurrency(
                        LANRERIAConvert.ToDouble(drDetail["ItemValue"]), ConvRate, CurID);
                    LANRERIAWebDocItemDetail.BillingInfo.Taxable = LANRERIAConvert.ToTransCurrency(
                        LANRERIAConvert.ToDouble(drDetail["TaxableAmtDet"]), ConvRate, CurID);
                    LANRERIAWebDocItemDetail.BillingInfo.TaxCode.SetValue(LANRERIAConvert.ToString(drDetail["TaxIDDet"]),
                        LANRERIAConvert.ToString(drDetail["TaxNameDet"]));
                    LANRERIAWebDocItemDetail.BillingInfo.TaxAmount = LANRERIAConvert.ToTransCurrency(
                        LANRERIAConvert.ToDouble(drDetail["TaxAmountDet"]), ConvRate, CurID);
                    LANRERIAWebDocItemDetail.BillingInfo.Discount1Value = LANRERIAConvert.ToTransCurrency(
                        LANRERIAConvert.ToDouble(drDetail["Discount1Det"]), ConvRate, CurID);
                    LANRERIAWebDocItemDetail.BillingInfo.Discount2Value = LANRERIAConvert.ToTransCurrency(
                        LANRERIAConvert.ToDouble(drDetail["Discount2Det"]), ConvRate, CurID);
                    LANRERIAWebDocItemDetail.BillingInfo.Misc1Value = LANRERIAConvert.ToTransCurrency(
                        LANRERIAConvert.ToDouble(drDetail["Misc1Det"]), ConvRate, CurID);
                    LANRERIAWebDocItemDetail.BillingInfo.Misc2Value = LANRERIAConvert.ToTransCurrency(
                        LANRERIAConvert.ToDouble(drDetail["Misc2Det"]), ConvRate, CurID);
                    LANRERIAWebDocItemDetail.BillingInfo.Misc3Value = LANRERIAConvert.ToTransCurrency(
                        LANRERIAConvert.ToDouble(drDetail["Misc3Det"]), ConvRate, CurID);
                    LANRERIAWebDocItemDetail.BillingInfo.Misc4Value = LANRERIAConvert.ToTransCurrency(
                        LANRERIAConvert.ToDouble(drDetail["Misc4Det"]), ConvRate, CurID);
                    LANRERIAWebDocItemDetail.BillingInfo.Misc5Value = LANRERIAConvert.ToTransCurrency(
                        LANRERIAConvert.ToDouble(drDetail["Misc5Det"]), ConvRate, CurID);
                    LANRERIAWebDocItemDetail.BillingInfo.Misc6Value = LANRERIAConvert.ToTransCurrency(
                        LANRERIAConvert.ToDouble(drDetail["Misc6Det"]), ConvRate, CurID);
                    LANRERIAWebDocItemDetail.BillingInfo.Misc7Value = LANRERIAConvert.ToTransCurrency(
                        LANRERIAConvert.ToDouble(drDetail["Misc7Det"]), ConvRate, CurID);
                    LANRERIAWebDocItemDetail.BillingInfo.Misc8Value = LANRERIAConvert.ToTransCurrency(
                        LANRERIAConvert.ToDouble(drDetail["Misc8Det"]), ConvRate, CurID);
                    LANRERIAWebDocItemDetail.BillingInfo.Misc9Value = LANRERIAConvert.ToTransCurrency(
                        LANRERIAConvert.ToDouble(drDetail["Misc9Det"]), ConvRate, CurID);
                    LANRERIAWebDocItemDetail.BillingInfo.Misc10Value = LANRERIAConvert.ToTransCurrency(
                        LANRERIAConvert.ToDouble(drDetail["Misc10Det"]), ConvRate, CurID);
                    LANRERIAWebDocItemDetail.BillingInfo.CardDiscount = LANRERIAConvert.ToTransCurrency(
                        LANRERIAConvert.ToDouble(drDetail["PromDiscount2"]), ConvRate, CurID);
                    LANRERIAWebDocItemDetail.BillingInfo.PromDiscount1 = LANRERIAConvert.ToTransCurrency(
                        LANRERIAConvert.ToDouble(drDetail["PromDiscount1"]), ConvRate, CurID);

                    // MRP is converted like the other line amounts.
                    LANRERIAWebDocItemDetail.MRP =
                        LANRERIAConvert.ToTransCurrency(LANRERIAConvert.ToDouble(drDetail["MRP"]), ConvRate, CurID);
                    // MRPValue multiplies the raw MRP and DocQty column values without
                    // ToTransCurrency; MRP 50 and DocQty 3 give 150.
                    LANRERIAWebDocItemDetail.MRPValue = LANRERIAConvert.ToDouble(drDetail["MRP"]) *
                                                   LANRERIAConvert.ToDouble(drDetail["DocQty"]);

                    // The row status integer is cast directly to the enum in the same way as the
                    // header enums.
                    LANRERIADocumentStatus RowStatus = (LANRERIADocumentStatus)LANRERIAConvert.ToInt32(drDetail["RowStatus"]);

                    LANRERIAWebDocItemDetail.RowStatus = RowStatus;

                    LANRERIAWebInvoiceInfo.Detail.Add(LANRERIAWebDocItemDetail);

                }

                // Multi-detail, batch, linkage, processed quantity and line extra-info helpers all
                // receive the finished Detail list, so they must run after the loop; each one's
                // error is checked and stops the build with null.
                DataTable dtLinkage = LANRERIAWebSaveDisplayCommonFunction.DisplayMultiDetail(apiData, ID, Vtype,
                    CopyDocumentMode, LANRERIAWebInvoiceInfo.Detail, out strErrorInfo);

                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return null;
                }

                // Batch info is filled into the existing detail lines, with CopyDocumentMode
                // passed through as for the other helpers.
                LANRERIAWebSaveDisplayCommonFunction.DisplayBatchInfo(apiData, ID, Vtype, CopyDocumentMode,
                    LANRERIAWebInvoiceInfo.Detail, out strErrorInfo);

                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return null;
                }

                // Parent linkage is requested in Display mode and its result is kept for the UI as
                // ParentDocumentOnUI.
                LANRERIAWebInvoiceInfo.ParentDocumentOnUI = LANRERIAWebSaveDisplayCommonFunction.DisplayLinkage(apiData,
                    ID, Vtype, LANRERIAServiceInOutType.Display, CopyDocumentMode, LANRERIAWebInvoiceInfo.Detail,
                    out strErrorInfo);

                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return null;
                }

                // Processed quantities from linked documents are applied to the detail lines and
                // to the voucher status info on the common section.
                LANRERIAWebSaveDisplayCommonFunction.DisplayLinkageProcessedQty(apiData, ID, Vtype, CopyDocumentMode,
                    LANRERIAWebInvoiceInfo.Detail, LANRERIAWebInvoiceInfo.CommonInfo.VoucherStatusInfo, out strErrorInfo);

                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return null;
                }


                // Line extra info receives ConvRate and CurID so its amounts use the same
                // conversion as the line values built in the loop.
                LANRERIAWebSaveDisplayCommonFunction.DisplayLineItemExtinDetail(apiData, Vtype, ID, ConvRate, CurID,
                    LANRERIAWebInvoiceInfo.Detail, out strErrorInfo);

                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return null;
                }

                // Provisional expenses are loaded by document ID alone and stored as a separate
                // list on the result.
                LANRERIAWebInvoiceInfo.ProvisionalExpenseList =
                    LANRERIAWebSaveDisplayCommonFunction.DisplayProvisionalExpenses(apiData, ID, out strErrorInfo);
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return null;
                }


                //Voucher Authorization
                LANRERIAWebSaveDisplayCommonFunction.DisplayVoucherCommon(apiData,
                    LANRERIAWebInvoiceInfo.InputFor_VoucherAuthorizationInfo(), LANRERIAWebInvoiceInfo.CommonInfo,
                    out strErrorInfo, false);
                
                // The authorization step works on the common section and input built from the
                // invoice, and its error is checked before the finished object is returned.
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return null;
                }
                return LANRERIAWebInvoiceInfo;
            }
            catch (Exception ex)
            {
                // Any exception thrown during the build is turned into its message and a null
                // result, so callers see the same failure shape as for the handled errors.
                strErrorInfo = ex.Message;
                return null;
            }
        }
    }
}
