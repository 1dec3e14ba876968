/*
 * Connects Amazon seller data to the accounting side: it reads the integration setup, requests and
 * downloads Amazon reports into the amazon_report_data, amazon_report_request and
 * amazon_report_settlement tables, and turns stored report rows, orders and settlements into
 * invoices, sales orders and market place payment vouchers. Report rows move through a status
 * chain kept in amazon_report_request: ReportRequest stores a row as REQUESTED, GetReport polls it
 * to REPORT_GENERATED, then downloads the zip and loads it through SaveReportExcelInDB before
 * marking it REPORT_UPLOADED_IN_DB. The scheduled entry points run ReportRequest and GetReport for
 * the B2B and B2C modes. Other methods query the loaded data for totals, lists and pending work,
 * most of them through SQL strings built in place with EscapeSql applied to some of the text
 * values.
 */
using LANRERIAIntUtility;
using Integration;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using static Integration.AmazonIntegration;
using static SyreZa.LANRERIAWebGetItemInfo;
using static LANRERIAIntUtility.LANRERIAConvert;
using static LANRERIAIntUtility.LANRERIAValidateData;

namespace SyreZa
{
    /// <summary>
    /// Holds no instance state; every method gets its context from APIExtendedData, and GetReport
    /// also writes static seller fields on Integration.AmazonIntegration.
    /// </summary>
    internal static class LANRERIAAmazonIntegration
    {
        /// <summary>
        /// Prepares a value for placement inside a single-quoted SQL literal by doubling
        /// backslashes and single quotes, for example a'b\c becomes a''b\\c.
        /// </summary>
        private static string EscapeSql(string value)
        {
            // A null value becomes the empty string, so callers always get text to concatenate.
            if (value == null)
                return "";

            return value.Replace("\\", "\\\\").Replace("'", "''");
        }

        /// <summary>
        /// Builds the Amazon setup in three steps: it loads the Amazon integration config record,
        /// deserializes it as a config response, then deserializes that response's config_value
        /// JSON as IntegrationSetup. It returns null and puts a message in strError when any step
        /// fails or when the seller id or auth token is blank. party_id is not checked here, so
        /// callers that need it test it themselves.
        /// </summary>
        private static IntegrationSetup GetSetup(APIExtendedData apiData, out string strError)
        {
            strError = "";

            // The two empty strings are passed as they stand; only the integration type picks the
            // record.
            LANRERIAServiceRetObject obj = FWConfigurationFunction.Display_Integration_Config(apiData, "", "", AbIntegrationType.Amazon);
            if (obj == null || obj.ReturnCode != LANRERIAServiceError.Okay)
            {
                strError = "Integration_Config not found";
                return null;
            }

            LANRERIAIntegrationConfigResponse cfg = LANRERIAConvert.JsonToClass(typeof(LANRERIAIntegrationConfigResponse), obj.JsonDataTable) as LANRERIAIntegrationConfigResponse;
            if (cfg == null)
            {
                strError = "Integration_Config not found";
                return null;
            }

            // config_value is itself a JSON string, so a second deserialization produces the setup
            // object.
            IntegrationSetup setup = LANRERIAConvert.JsonToClass(typeof(IntegrationSetup), cfg.config_value) as IntegrationSetup;
            if (setup == null)
            {
                strError = "Integration_Config not found";
                return null;
            }

            // A null or whitespace seller id or auth token rejects the whole setup, because the
            // report download path relies on both.
            if (string.IsNullOrWhiteSpace(setup.seller_id))
            {
                strError = "Seller ID not define in setup";
                return null;
            }

            if (string.IsNullOrWhiteSpace(setup.auth_token))
            {
                strError = "Auth Token not define in setup";
                return null;
            }

            return setup;
        }
        /// <summary>
        /// Creates one sales invoice or sales return for each distinct Invoice_Number among the
        /// selected amazon_report_data ids. Per-line and per-invoice problems do not stop the loop:
        /// each one is logged, appended to err and added as a row to dtOrder. When any problem was
        /// collected, the result is Okay with dtOrder serialized as JSON; when none was collected,
        /// it is Okay with no data. Only an exception gives a failure.
        /// </summary>
        internal static LANRERIAServiceRetObject AmazonGenerateInvoice(string location_id, string warehouse_id, string party_id, List<string> lstDetail)
        {
            if (location_id == null)
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Failed_Unknown, "Invalid Input: location_id");

            if (lstDetail == null || lstDetail.Count <= 0)
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Failed_Unknown, "Invalid Input: lstDetail");

            // A null warehouse or party is replaced with the empty string, and a blank party is
            // then filled from the setup below.
            if (warehouse_id == null)
                warehouse_id = "";

            if (party_id == null)
                party_id = "";

            LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.Failed_Unknown, "Error");
            string err = "";
            string strParams = "";
            DataTable dtOrder = new DataTable();

            try
            {
                // When no request context can be obtained, the preset Failed_Unknown result is
                // returned as it stands.
                APIExtendedData apiData = APIExtendedData.GetExtendedData(retObj);
                if (apiData == null)
                    return retObj;

                // The setup is read only when the caller gave no party, and its party_id becomes
                // the invoice party.
                if (string.IsNullOrWhiteSpace(party_id))
                {
                    IntegrationSetup setup = GetSetup(apiData, out strParams);
                    party_id = setup.party_id;
                }

                // Builds the IN list from the ids, for example ids a and b give 'a','b', with each
                // value escaped and wrapped in quotes.
                string strLst = "";
                foreach (var item in lstDetail)
                    strLst = strLst + "'" + EscapeSql(item) + "',";

                // lstDetail was checked to be non-empty, so there is always one trailing comma to
                // drop.
                strLst = strLst.Remove(strLst.Length - 1);

                // Selects every report row that shares both an invoice number and a transaction
                // type with the chosen ids. Picking one line of an invoice therefore brings in all
                // of that invoice's lines of the same types, even lines whose ids were not passed.
                // Rows are ordered by invoice number.
                var dtvw = FWDataFunctions.GetMiscData("Select *  from amazon_report_data " +
                    " where Transaction_Type in (select Transaction_Type from amazon_report_data where id in (" + strLst + "))" +
                    " And Invoice_Number In ( Select Distinct Invoice_Number from amazon_report_data " +
                    " where id in (" + strLst + ") ) Order By Invoice_Number ", apiData.db_name, out strParams, true);

                // No matching rows means none of the ids exist, so the input is rejected.
                if (dtvw.IsNotValidDataSet())
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.Failed_Unknown, "Invalid Input: lstDetail");

                // Tracks invoice numbers already turned into documents so that later rows of the
                // same number are skipped.
                List<string> lstInv = new List<string>();

                foreach (DataRow dr in dtvw.Tables[0].Rows)
                {
                    string inv_no = LANRERIAConvert.ToString(dr["Invoice_Number"]);

                    if (lstInv.Contains(inv_no)) // FROM TWO MARKET PLACE, COULD BE OVERLAP
                        continue;

                    lstInv.Add(inv_no);

                    // The first row seen for an invoice number decides its kind. A Refund makes it
                    // a sales return and sets convRate to -1, which only flips the sign of line
                    // tax amounts below.
                    double convRate = 1.0;
                    LANRERIAMenuMaster vMenu = LANRERIAMenuMaster.SalesInvoice;

                    if (LANRERIAConvert.ToString(dr["Transaction_Type"]) == "Refund")
                    {
                        convRate = -1;
                        vMenu = LANRERIAMenuMaster.SalesReturn;
                    }

                    LANRERIAWebInvoiceInfo invInfo = new LANRERIAWebInvoiceInfo();
                    invInfo.CommonInfo.ID = Guid.NewGuid().ToString();
                    invInfo.CommonInfo.Branch.id = location_id;
                    invInfo.Godown.id = warehouse_id;
                    invInfo.Party.id = party_id;
                    invInfo.CashCredit = LANRERIAPayType.Credit;
                    invInfo.PaymentLink = LANRERIAPaymentLink.None;
                    invInfo.CreditNoteReason = LANRERIAReasonForIssueNote.Others;
                    invInfo.GSTType = SalesGSTType.GSTApplicabe.GetHashCode();
                    invInfo.RCMApplicable = false;

                    // A return takes the credit note date only when that date is set and its month
                    // differs from the invoice month; for example an invoice in March refunded in
                    // April is dated in April. Only the month is compared, not the year.
                    if (vMenu == LANRERIAMenuMaster.SalesReturn && ToDateTime(dr["Credit_Note_Date"]) != DBMinimumDate && ToDateTime(dr["Credit_Note_Date"]).Month != ToDateTime(dr["Invoice_Date"]).Month)
                        invInfo.CommonInfo.VDate = ToDateTimeString(dr["Credit_Note_Date"]);
                    else
                        invInfo.CommonInfo.VDate = ToDateTimeString(dr["Invoice_Date"]);

                    invInfo.CommonInfo.ReferenceNo = LANRERIAConvert.ToString(dr["Order_Id"]);
                    invInfo.CommonInfo.ReferenceDate = ToDateTimeString(dr["Order_Date"]);
                    // Both addresses are built as "<city> <state> - <postal code> <country>" from
                    // the first row of the invoice.
                    invInfo.PartyInfo.Address = LANRERIAConvert.ToString(dr["Ship_To_City"]) + " " + LANRERIAConvert.ToString(dr["Ship_To_State"]) + " - " + LANRERIAConvert.ToString(dr["Ship_To_Postal_Code"]) + " " + LANRERIAConvert.ToString(dr["Ship_To_Country"]);
                    invInfo.PartyInfo.DeliveryAddress = LANRERIAConvert.ToString(dr["Ship_To_City"]) + " " + LANRERIAConvert.ToString(dr["Ship_To_State"]) + " - " + LANRERIAConvert.ToString(dr["Ship_To_Postal_Code"]) + " " + LANRERIAConvert.ToString(dr["Ship_To_Country"]);
                    invInfo.BillingInfo = new LANRERIAWebBillingCharges();
                    invInfo.CommonInfo.Narration = "Auto Invoice through Amazon ";
                    invInfo.LogisticInfo = new LANRERIAWebLogisticInfo();
                    invInfo.TDSInfo = new LANRERIAWebTDSInfo();
                    invInfo.Detail = new List<LANRERIAWebDocItemDetail>();
                    // Collects every fetched line of this invoice number, so all of its lines are
                    // added to the one document.
                    DataRow[] drvs = dtvw.Tables[0].Select("Invoice_Number = '" + inv_no + "'");

                    foreach (DataRow drv in drvs)
                    {
                        LANRERIAWebDocItemDetail item = new LANRERIAWebDocItemDetail();
                        // Maps the ASIN to an item id. An empty Guid means no item is mapped, and
                        // the line is logged and skipped.
                        item.Item.id = FWDataFunctions.GetItemID(apiData, LANRERIAConvert.ToString(drv["Asin"]));

                        if (ToGuid(item.Item.id) == Guid.Empty)
                        {
                            LANRERIAMessageLogger.LogMessage(MethodBase.GetCurrentMethod().Name, $"PO No: {dr["Order_Id"]} Error: Item Not Mapped {LANRERIAConvert.ToString(drv["Asin"])}", System.Diagnostics.EventLogEntryType.Information);
                            err = err + $"PO No: {dr["Order_Id"]} Error: Item Not Mapped {LANRERIAConvert.ToString(drv["Asin"])}" + Environment.NewLine;
                            AddErrorResponse(dtOrder, $"PO No: {dr["Order_Id"]} Error: Item Not Mapped {LANRERIAConvert.ToString(drv["Asin"])}");
                            continue;
                        }
                        
                        LANRERIAInputFor_GetItemInfo inputItem = new LANRERIAInputFor_GetItemInfo();
                        inputItem.ItemID = item.Item.id;
                        // GetItemInfoProperty reports a problem through strParams. A non-blank
                        // value skips the line, because outDoc supplies the tax code used below.
                        LANRERIAOutputFor_GetItemInfo outDoc = GetItemInfoProperty(apiData, inputItem, out strParams);

                        if (string.IsNullOrWhiteSpace(strParams) == false)
                        {
                            LANRERIAMessageLogger.LogMessage(MethodBase.GetCurrentMethod().Name, $"PO No: {dr["Order_Id"]} Error: Item Not Mapped {LANRERIAConvert.ToString(drv["Asin"])}", System.Diagnostics.EventLogEntryType.Information);
                            err = err + $"PO No: {dr["Order_Id"]} Error: {LANRERIAConvert.ToString(drv["Asin"])} {strParams}" + Environment.NewLine;
                            AddErrorResponse(dtOrder, $"PO No: {dr["Order_Id"]} Error: {LANRERIAConvert.ToString(drv["Asin"])} {strParams}");
                            continue;
                        }

                        item.DocQty = ToDouble(drv["Quantity"]);

                        // The rate is the absolute unit price. For example Invoice_Amount 1180 and
                        // Quantity 2 give Rate 590. A zero quantity leaves Rate at its default.
                        if (ToDouble(drv["Quantity"]) != 0)
                            item.Rate = Math.Abs(ToDouble(drv["Invoice_Amount"]) / ToDouble(drv["Quantity"]));

                        // Abs keeps the amount positive for refunds, whose report rows can carry
                        // negative values.
                        item.Amount = Math.Abs(item.DocQty * item.Rate);
                        item.BillingInfo.TaxCode.id = outDoc.TaxcodeInfo.Taxcode.id;
                        // The report stores rates as fractions, so their sum is scaled to a
                        // percentage. For example CGST 0.09 plus SGST 0.09 plus IGST 0 gives 18.
                        item.BillingInfo.TaxRate = (ToDouble(drv["CGST_Rate"]) + ToDouble(drv["SGST_Rate"]) + ToDouble(drv["IGST_Rate"])) * 100;

                        // The amount includes tax, so the taxable value is backed out of it. For
                        // example 1180 at 18 percent gives 1180 / 1.18 = 1000.00. A zero rate sets
                        // Taxable to 0.
                        if (item.BillingInfo.TaxRate != 0)
                            item.BillingInfo.Taxable = Math.Round(item.Amount / (1 + (item.BillingInfo.TaxRate / 100)), 2);
                        else
                            item.BillingInfo.Taxable = 0;

                        // The tax comes from the report rather than from the rate, and it is
                        // negated for refunds through convRate.
                        item.BillingInfo.TaxAmount = Math.Round((ToDouble(drv["Total_Tax_Amount"])), 2) * convRate;

                        // The header totals are running sums of the line values. Bill amount and
                        // sale value both add the tax-inclusive line amount.
                        invInfo.BillingInfo.BillAmount = invInfo.BillingInfo.BillAmount + (item.Amount);
                        invInfo.BillingInfo.SaleValue = invInfo.BillingInfo.SaleValue + item.Amount;
                        invInfo.BillingInfo.Taxable = invInfo.BillingInfo.Taxable + item.BillingInfo.Taxable;
                        invInfo.BillingInfo.TaxAmount = invInfo.BillingInfo.TaxAmount + item.BillingInfo.TaxAmount;
                        invInfo.Detail.Add(item);
                    }

                    // An invoice whose lines all failed mapping is not saved; it is only reported.
                    if (invInfo.Detail.Count <= 0)
                    {
                        err = err + $"PO No: {dr["Order_Id"]} Error: No Item Mappend in Invoice" + Environment.NewLine;
                        AddErrorResponse(dtOrder, $"PO No: {dr["Order_Id"]} Error: No Item Mappend in Invoice");
                        continue;
                    }

                    // The four flags are passed as they stand to the save routine. Each save
                    // overwrites retObj, so only err keeps track of earlier failures.
                    retObj = FWDataFunctions.SaveUpdate_Invoice(apiData, invInfo, false, false, true, false);

                    if (retObj.ReturnCode != LANRERIAServiceError.Okay)
                    {
                        err = err + $"PO No: {dr["Order_Id"]} Error: {retObj.Message}" + Environment.NewLine;
                        AddErrorResponse(dtOrder, $"PO No: {dr["Order_Id"]} Error: {retObj.Message}");
                    }
                }

                // Problems are returned as JSON rows under an Okay code rather than as a failure,
                // so callers must inspect the data to see them.
                if (string.IsNullOrWhiteSpace(err) == false)
                {
                    retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.Okay, "");
                    retObj.JsonDataTable = DataTableToJSon(dtOrder);
                    return LANRERIAWebGenericFunction.ReturnOK(retObj);
                }

                return new LANRERIAServiceRetObject(LANRERIAServiceError.Okay, "");
            }
            catch (Exception ex)
            {
                // Any exception, including one raised inside the loop, ends the run. Invoices
                // saved before it stay saved.
                LANRERIAMessageLogger.LogMessageException(MethodBase.GetCurrentMethod().Name, ex);
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Failed_Unknown, "API: AmazonGenerateInvoice" + Environment.NewLine + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Saves one sales order or one sales invoice for each AmazonOrder, depending on vtype.
        /// Lines whose ASIN is unmapped or whose item lookup reports a problem are skipped without
        /// any message. Only save failures are collected; they are joined into one Failed_Unknown
        /// message, and Okay is returned when there were none.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveAmazonOrder(LANRERIAMenuMaster vtype, string location_id, string warehouse_id, string customer_id, List<AmazonOrder> lstDetail)
        {
            // Only SalesOrder and SalesInvoice are accepted. The rejection message shows the
            // numeric form of the value.
            if (vtype != LANRERIAMenuMaster.SalesOrder && vtype != LANRERIAMenuMaster.SalesInvoice)
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Failed_Unknown, $"Invalid Input: vtype {vtype.GetHashCode()}");

            if (location_id == null)
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Failed_Unknown, "Invalid Input: location_id");

            if (warehouse_id == null)
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Failed_Unknown, "Invalid Input: warehouse_id");

            if (customer_id == null)
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Failed_Unknown, "Invalid Input: customer_id");

            // Unlike AmazonGenerateInvoice, every id here must be non-null, because none is filled
            // from the setup.
            if (lstDetail == null || lstDetail.Count <= 0)
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Failed_Unknown, $"Invalid Input: lstDetail{lstDetail}");

            LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.Failed_Unknown, "Error");
            string err = "";
            string strParams = "";

            try
            {
                APIExtendedData apiData = APIExtendedData.GetExtendedData(retObj);
                if (apiData == null)
                    return retObj;

                if (vtype == LANRERIAMenuMaster.SalesOrder)
                {
                    foreach (AmazonOrder obj in lstDetail)
                    {
                        LANRERIAWebOrderInfo orderInfo = new LANRERIAWebOrderInfo();
                        orderInfo.CommonInfo.ID = Guid.NewGuid().ToString();
                        orderInfo.CommonInfo.Branch.id = location_id;
                        orderInfo.Party.id = customer_id;
                        // Documents are booked in the company base currency at a rate of 1. The
                        // company setup is looked up again for each order.
                        orderInfo.Currency.id = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strParams).General.BaseCurrencyID;
                        orderInfo.ConvRate = 1;
                        orderInfo.CommonInfo.VDate = LANRERIAConvert.ToDateTimeString(obj.ord.PurchaseDate);
                        orderInfo.CommonInfo.ReferenceNo = LANRERIAConvert.ToString(obj.ord.PurchaseOrderNumber);
                        orderInfo.Detail = new List<LANRERIAWebDocItemDetail>();
                        orderInfo.GSTType = SalesGSTType.GSTApplicabe.GetHashCode();
                        orderInfo.PartyInfo.DeliveryAddress = obj.ord.ShippingAddress;

                        foreach (var pItem in obj.lstOrderItem)
                        {
                            LANRERIAWebDocItemDetail item = new LANRERIAWebDocItemDetail();
                            item.Item.id = FWDataFunctions.GetItemID(apiData, pItem.ASIN);

                            // An unmapped ASIN drops just that line. The order is still saved,
                            // even when every line is dropped.
                            if (ToGuid(item.Item.id) == Guid.Empty)
                                continue;

                            LANRERIAInputFor_GetItemInfo inputItem = new LANRERIAInputFor_GetItemInfo();
                            inputItem.ItemID = item.Item.id;
                            LANRERIAOutputFor_GetItemInfo outDoc = GetItemInfoProperty(apiData, inputItem, out strParams);

                            if (string.IsNullOrWhiteSpace(strParams) == false)
                                continue;

                            // Unit price and shipped quantity come from the Amazon order item.
                            // Amount is their product, with no sign adjustment.
                            item.DocQty = pItem.QuantityShipped;
                            item.Rate = pItem.ItemPrice;
                            item.Amount = item.DocQty * item.Rate;
                            item.BillingInfo.TaxCode.id = outDoc.TaxcodeInfo.Taxcode.id;
                            item.BillingInfo.TaxRate = outDoc.TaxcodeInfo.TaxRate;

                            // The tax rate here comes from the item's tax code, already given as a
                            // percentage. For example 1180 at 18 gives Taxable 1000.00. With a
                            // zero rate, Taxable keeps its default value.
                            if (item.BillingInfo.TaxRate != 0)
                                item.BillingInfo.Taxable = Math.Round(item.Amount / (1 + (item.BillingInfo.TaxRate / 100)), 2);

                            // Tax is computed forward from the taxable value, for example 1000 *
                            // 18 / 100 = 180.00, unlike the report-driven path, which copies the
                            // tax from the file.
                            item.BillingInfo.TaxAmount = Math.Round(item.BillingInfo.Taxable * item.BillingInfo.TaxRate / 100, 2);

                            orderInfo.BillingInfo.BillAmount = orderInfo.BillingInfo.BillAmount + item.Amount;
                            orderInfo.BillingInfo.SaleValue = orderInfo.BillingInfo.SaleValue + item.Amount;
                            orderInfo.BillingInfo.Taxable = orderInfo.BillingInfo.Taxable + item.BillingInfo.Taxable;
                            orderInfo.BillingInfo.TaxAmount = orderInfo.BillingInfo.TaxAmount + item.BillingInfo.TaxAmount;
                            orderInfo.Detail.Add(item);
                        }

                        // A failed save is recorded with its purchase order number, and the loop
                        // moves on to the next order.
                        retObj = FWDataFunctions.SaveUpdate_Order(apiData, orderInfo);

                        if (retObj.ReturnCode != LANRERIAServiceError.Okay)
                            err = err + "PO No: " + obj.ord.PurchaseOrderNumber + " Error: " + retObj.Message + Environment.NewLine;
                    }
                }
                else
                {
                    // The invoice path fills the same line values as the order path and adds
                    // credit terms, the warehouse, a fresh voucher number object and a due date
                    // equal to the purchase date.
                    foreach (AmazonOrder obj in lstDetail)
                    {
                        LANRERIAWebInvoiceInfo invInfo = new LANRERIAWebInvoiceInfo();
                        invInfo.CommonInfo.ID = Guid.NewGuid().ToString();
                        invInfo.CommonInfo.Branch.id = location_id;
                        invInfo.Godown.id = warehouse_id;
                        invInfo.Party.id = customer_id;
                        invInfo.CashCredit = LANRERIAPayType.Credit;
                        invInfo.PaymentLink = LANRERIAPaymentLink.None;
                        invInfo.CreditNoteReason = LANRERIAReasonForIssueNote.Others;
                        invInfo.GSTType = SalesGSTType.GSTApplicabe.GetHashCode();
                        invInfo.RCMApplicable = false;
                        invInfo.Currency.id = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strParams).General.BaseCurrencyID;
                        invInfo.ConvRate = 1;
                        invInfo.CommonInfo.VNo = new LANRERIAWebVoucherNumberInfo();
                        invInfo.CommonInfo.VDate = LANRERIAConvert.ToDateTimeString(obj.ord.PurchaseDate);
                        invInfo.CommonInfo.ReferenceNo = LANRERIAConvert.ToString(obj.ord.PurchaseOrderNumber);
                        invInfo.CommonInfo.ReferenceDate = LANRERIAConvert.ToDateTimeString(obj.ord.PurchaseDate);
                        invInfo.PartyInfo.DueDate = invInfo.CommonInfo.VDate;
                        invInfo.PartyInfo.DeliveryAddress = obj.ord.ShippingAddress;
                        invInfo.BillingInfo = new LANRERIAWebBillingCharges();
                        invInfo.CommonInfo.Narration = "Auto Invoice through Amazon ";
                        invInfo.Detail = new List<LANRERIAWebDocItemDetail>();

                        foreach (var pItem in obj.lstOrderItem)
                        {
                            LANRERIAWebDocItemDetail item = new LANRERIAWebDocItemDetail();
                            item.Item.id = FWDataFunctions.GetItemID(apiData, pItem.ASIN);

                            if (ToGuid(item.Item.id) == Guid.Empty)
                                continue;

                            LANRERIAInputFor_GetItemInfo inputItem = new LANRERIAInputFor_GetItemInfo();
                            inputItem.ItemID = item.Item.id;
                            LANRERIAOutputFor_GetItemInfo outDoc = GetItemInfoProperty(apiData, inputItem, out strParams);

                            if (string.IsNullOrWhiteSpace(strParams) == false)
                                continue;

                            item.DocQty = pItem.QuantityShipped;
                            item.Rate = pItem.ItemPrice;
                            item.Amount = item.DocQty * item.Rate;
                            item.BillingInfo.TaxCode.id = outDoc.TaxcodeInfo.Taxcode.id;
                            item.BillingInfo.TaxRate = outDoc.TaxcodeInfo.TaxRate;

                            if (item.BillingInfo.TaxRate != 0)
                                item.BillingInfo.Taxable = Math.Round(item.Amount / (1 + (item.BillingInfo.TaxRate / 100)), 2);

                            item.BillingInfo.TaxAmount = Math.Round(item.BillingInfo.Taxable * item.BillingInfo.TaxRate / 100, 2);

                            invInfo.BillingInfo.BillAmount = invInfo.BillingInfo.BillAmount + item.Amount;
                            invInfo.BillingInfo.SaleValue = invInfo.BillingInfo.SaleValue + item.Amount;
                            invInfo.BillingInfo.Taxable = invInfo.BillingInfo.Taxable + item.BillingInfo.Taxable;
                            invInfo.BillingInfo.TaxAmount = invInfo.BillingInfo.TaxAmount + item.BillingInfo.TaxAmount;
                            invInfo.Detail.Add(item);
                        }

                        // Uses the same save flags as AmazonGenerateInvoice.
                        retObj = FWDataFunctions.SaveUpdate_Invoice(apiData, invInfo, false, false, true, false);

                        if (retObj.ReturnCode != LANRERIAServiceError.Okay)
                            err = err + $"PO No: {obj.ord.PurchaseOrderNumber} Error: {retObj.Message}" + Environment.NewLine;
                    }
                }

                // Any collected save error turns the whole call into a failure, even when some
                // documents were saved.
                if (string.IsNullOrWhiteSpace(err) == false)
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.Failed_Unknown, err);

                return new LANRERIAServiceRetObject(LANRERIAServiceError.Okay, "");
            }
            catch (Exception ex)
            {
                LANRERIAMessageLogger.LogMessageException(MethodBase.GetCurrentMethod().Name, ex);
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Failed_Unknown, "API: SaveAmazonOrder" + Environment.NewLine + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Reads the setup and hands it straight to the integration call for the given creation
        /// window. A setup failure message is not used here.
        /// </summary>
        internal static AmazonOrderResp GetOrderList(APIExtendedData apiData, DateTime CreatedAfter, DateTime CreatedBefore)
        {
            string strParams = "";

            IntegrationSetup setup = GetSetup(apiData, out strParams);
            return Integration.AmazonIntegration.GetOrderList(setup, CreatedAfter, CreatedBefore);
        }

        /// <summary>
        /// Asks Amazon for a report of the given mode and date range, then records the request in
        /// amazon_report_request with status REQUESTED so that GetReport can later poll it. Any
        /// exception becomes a Failed_Unknown result carrying its message.
        /// </summary>
        internal static LANRERIAServiceRetObject ReportRequest(APIExtendedData apiData, AmazonReportRequestMode mode, string from_date, string to_date)
        {
            try
            {
                string strParams = "";
                IntegrationSetup setup = GetSetup(apiData, out strParams);
                // On success the integration result carries the request details as JSON in
                // Message, which is parsed below.
                IntegrationRetObject saveres = Integration.AmazonIntegration.ReportRequest(setup, mode, from_date, to_date);

                if (saveres == null)
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.Failed_Unknown, "Respons is null");

                if (saveres.ReturnCode != IntegrationReturnCode.Okay)
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.Failed_Unknown, saveres.Message);

                AmazonReportRequestInfo retdata = LANRERIAConvert.JsonToClass(typeof(AmazonReportRequestInfo), saveres.Message) as AmazonReportRequestInfo;

                if (retdata == null)
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.Failed_Unknown, "Respons unable to cast");

                List<SetDataInfo> setdatalist = new List<SetDataInfo>();
                // The parameters are, in order, a new row id, the current time, the Amazon request
                // id, the report type, the start and end dates, the REQUESTED status and an empty
                // report id. The report id is filled in once GetReport sees the report generated.
                setdatalist.Add(new SetDataInfo(DatabaseType.Mysql, FCADBQueries.LANRERIASetQuerySubType.SaveAmazonReportRequest,
                    new QueryParamML(ParamTypeML.QUERY_PARAM_GUID, Guid.NewGuid(), 0),
                    new QueryParamML(ParamTypeML.QUERY_PARAM_DATETIME, DateTime.Now, 0),
                    new QueryParamML(ParamTypeML.QUERY_PARAM_STR, retdata.ReportRequestId, 0),
                    new QueryParamML(ParamTypeML.QUERY_PARAM_STR, retdata.ReportType, 0),
                    new QueryParamML(ParamTypeML.QUERY_PARAM_DATE, retdata.StartDate, 0),
                    new QueryParamML(ParamTypeML.QUERY_PARAM_DATE, retdata.EndDate, 0),
                    new QueryParamML(ParamTypeML.QUERY_PARAM_STR, RequestStatus.REQUESTED.ToString(), 0),
                    new QueryParamML(ParamTypeML.QUERY_PARAM_STR, "", 0)));
               
                LANRERIAWebDataUtility.SetData(apiData, setdatalist);
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Okay, "");
            }
            catch (Exception ex)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Failed_Unknown, "Erro in Request " + ex.Message);
            }
        }

        /// <summary>
        /// The Synchronized option makes calls to this static method run one at a time. That keeps
        /// the seller id and token written to the shared static fields below in place while a call
        /// uses them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        internal static LANRERIAServiceRetObject GetReport(APIExtendedData apiData, AmazonReportRequestMode mode, string req_id)
        {
            string strParams = "";

            // The seller id and auth token go into static fields on AmazonIntegration, which the
            // status and download calls below read instead of taking them as parameters.
            IntegrationSetup setup = GetSetup(apiData, out strParams);
            if (setup != null)
            {
                Integration.AmazonIntegration.m_SellerID = setup.seller_id;
                Integration.AmazonIntegration.m_AuthTokenForABSellerToABDeveloper = setup.auth_token;
            }
            else
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Failed_Unknown, strParams);

            string strWhere = "";

            // A given request id limits the run to that request. Otherwise every unfinished
            // request of the mode's report type is processed.
            if (string.IsNullOrWhiteSpace(req_id) == false)
                strWhere = strWhere + " and request_id = '" + EscapeSql(req_id) + "'";
            else
                strWhere = strWhere + " and report_type = '" + Integration.AmazonIntegration.GetReportType(mode) + "'";

            // Picks up all requests not yet loaded into the database, including ones already
            // marked CANCELLED.
            var dtvw = FWDataFunctions.GetMiscData("select id, status, request_id, report_id, start_date, end_date,report_type  from amazon_report_request " +
                "where status not in ('" + RequestStatus.REPORT_UPLOADED_IN_DB.ToString() + "') " + strWhere, apiData.db_name, out strParams, true);

            if (dtvw.IsNotValidDataSet())
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Failed_Unknown, "Requested Report ID is not available in AlignBooks database");

            LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.Failed_Unknown, "Error");
            // With an explicit request id, the mode is taken from the stored report type of the
            // first row, so the file is parsed with the layout that matches it.
            if (string.IsNullOrWhiteSpace(req_id) == false)
            {
                string report_type = LANRERIAConvert.ToString(dtvw.Tables[0].Rows[0]["report_type"]);

                if (report_type == "_GET_GST_MTR_B2B_CUSTOM_")
                    mode = AmazonReportRequestMode.AB2BMTR;
                else if (report_type == "_GET_GST_MTR_B2C_CUSTOM_")
                    mode = AmazonReportRequestMode.B2CMTR;
            }
            
            IntegrationRetObject resData = new IntegrationRetObject(IntegrationReturnCode.Nok, "Error");

            foreach (DataRow dr in dtvw.Tables[0].Rows)
            {
                string strStatus = LANRERIAConvert.ToString(dr["status"]);
                string report_id = "";

                string request_id = LANRERIAConvert.ToString(dr["request_id"]);

                // A REQUESTED row is polled first. On success the returned report id is saved and
                // the row moves to REPORT_GENERATED, so this same pass can go on to download the
                // report.
                if (strStatus == RequestStatus.REQUESTED.ToString())
                {
                    resData = Integration.AmazonIntegration.GetRequestStatus(request_id);

                    if (resData.ReturnCode != IntegrationReturnCode.Okay)
                    {
                        // A status reply of _CANCELLED_ marks the row CANCELLED, after which later
                        // pending-request lists leave it out.
                        if (resData.JsonDataTable == "_CANCELLED_")
                        {
                            LANRERIAWebDataUtility.SetData(apiData, new SetDataInfo(DatabaseType.Mysql, $"update amazon_report_request set status = '{RequestStatus.CANCELLED}' where id = '{LANRERIAConvert.ToString(dr["id"])}'"));
                        }

                        // For a single named request a failed status check ends the call with
                        // Amazon's message. In the scheduled run it just moves to the next row.
                        if (req_id != "")
                            return new LANRERIAServiceRetObject(LANRERIAServiceError.Failed_Unknown, resData.Message);

                        continue;
                    }

                    report_id = resData.Message;
                    LANRERIAWebDataUtility.SetData(apiData, new SetDataInfo(DatabaseType.Mysql, $"update amazon_report_request set status = '{RequestStatus.REPORT_GENERATED}', report_id = '{EscapeSql(report_id)}' where id = '{EscapeSql(LANRERIAConvert.ToString(dr["id"]))}'"));
                    strStatus = RequestStatus.REPORT_GENERATED.ToString();
                }
                else if (strStatus == RequestStatus.REPORT_GENERATED.ToString())
                {
                    // A row already in REPORT_GENERATED reuses its stored report id and skips
                    // polling.
                    report_id = LANRERIAConvert.ToString(dr["report_id"]);
                }

                // A blank report id means the row has no report to download yet, as with a status
                // this loop does not handle.
                if (string.IsNullOrWhiteSpace(report_id))
                    continue;

                // The download is saved as <report id>.zip in the Amazon web folder.
                string reportfilename = LANRERIAResourceUtility.GetPath(LANRERIAPath.WebAmazonFolder) + "\\" + report_id + ".zip";

                // A failed download is skipped silently, and the row keeps its status so that a
                // later run can retry it.
                resData = Integration.AmazonIntegration.GetReport(reportfilename, report_id);

                if (resData.ReturnCode != IntegrationReturnCode.Okay)
                {
                    continue;
                }

                string strReqData = reportfilename;

                // Parses and stores the file for the row's own date range. The row is marked
                // REPORT_UPLOADED_IN_DB only when this succeeds.
                retObj = SaveReportExcelInDB(apiData, strReqData, mode, request_id, ToDateTime(dr["start_date"]), ToDateTime(dr["end_date"]), Integration.AmazonIntegration.m_SellerID);

                if (retObj.ReturnCode == LANRERIAServiceError.Okay)
                    LANRERIAWebDataUtility.SetData(apiData, new SetDataInfo(DatabaseType.Mysql, $"update amazon_report_request set status = '{RequestStatus.REPORT_UPLOADED_IN_DB}' where id = '{LANRERIAConvert.ToString(dr["id"])}'"));
            }

            return new LANRERIAServiceRetObject(LANRERIAServiceError.Okay, "");
        }

        /// <summary>
        /// Loads a downloaded report file into amazon_report_data. It parses the zip into a
        /// DataTable, deletes the existing rows of this mode in the date range, then inserts one
        /// row per file line using the column map for the mode. Failures of single fields or single
        /// inserts are only logged, so the result is Okay once parsing succeeded.
        /// </summary>
        private static LANRERIAServiceRetObject SaveReportExcelInDB(APIExtendedData apiData, string ReportZipFilePath, AmazonReportRequestMode mode, string request_id, DateTime FromDate, DateTime ToDate, string SellerID)
        {
            string report_id = "";
            // GetExcelData can place an error text in report_id. When parsing also returned no
            // table, that text becomes the failure message.
            DataTable dtRes = Integration.AmazonIntegration.GetExcelData(ReportZipFilePath, mode, SellerID, FromDate, ToDate, ref report_id);

            if (string.IsNullOrWhiteSpace(report_id) == false)
            {
                if (dtRes == null)
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.Failed_Unknown, report_id);
            }

            if (dtRes == null)
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Failed_Unknown, "Unable to Parse Downloaded CSV File");

            // The delete widens the range to whole days, from the start of FromDate to the end of
            // ToDate, so reloading the same period replaces its rows instead of duplicating them.
            string strQ = "Delete From amazon_report_data  where mode = "+ mode.GetHashCode()
                    + " and Invoice_Date >= '" + FromDate.ToString("yyyy-MM-dd 00:00:00") + "'"
                    + " and Invoice_Date <= '" + ToDate.ToString("yyyy-MM-dd 23:59:59") + "'";

            LANRERIAWebDataUtility.SetData(apiData, new SetDataInfo(DatabaseType.Mysql, strQ));

            // Each key is a database column and each value is the matching column name in the
            // file.
            Dictionary<string, string> db_col_list = Integration.AmazonIntegration.GetReportColumn(mode);

            // Builds one INSERT template whose column order matches the value order built per row.
            // For example a map of Invoice_Number and Quantity gives insert into
            // amazon_report_data (id, updated_at, mode ,Invoice_Number,Quantity) Values
            // (EXCEL_VALUES).
            strQ = "insert into amazon_report_data (id, updated_at, mode ";
            foreach (string db_col in db_col_list.Keys)
                strQ = strQ + "," + db_col;

            strQ = strQ + ") Values (EXCEL_VALUES)";
            foreach (DataRow dr in dtRes.Rows)
            {
                // Every row starts with a new id, the database's now() and the numeric mode,
                // matching the first three columns of the template.
                string strVals = "'" + Guid.NewGuid() + "', now(), " + mode.GetHashCode();

                foreach (string db_col in db_col_list.Keys)
                {
                    try
                    {
                        string excel_col = db_col_list[db_col];
                        
                        // A mapped column missing from the file, or a null cell, is stored as
                        // NULL, so the value list always has as many entries as the column list.
                        if (dtRes.Columns.Contains(excel_col) == false)
                        {
                            strVals = strVals + ",NULL";
                            continue;
                        }

                        if (dr[excel_col] == null || dr[excel_col] == DBNull.Value)
                        {
                            strVals = strVals + ",NULL";
                            continue;
                        }

                        // These five date columns are parsed with the integration's own date
                        // reader. A value that parses to the minimum date becomes NULL; any other
                        // value is written as yyyy-MM-dd HH:mm:ss.
                        if (db_col == "Invoice_Date" || db_col == "Shipment_Date" || db_col == "Order_Date" || db_col == "Credit_Note_Date" || db_col == "Irn_Date")
                        {
                            DateTime dtval = Integration.AmazonIntegration.ToDateTimeFromString(LANRERIAConvert.ToString(dr[excel_col]));
                            if (dtval == LANRERIAConvert.DBMinimumDate)
                                strVals = strVals + ",NULL";
                            else
                              strVals = strVals + ",'" + dtval.ToString("yyyy-MM-dd HH:mm:ss") + "'";
                        }
                        else
                            strVals = strVals + ",'" + EscapeSql(LANRERIAConvert.ToString(dr[excel_col])) + "'";
                    } catch (Exception ex) {
                        // A failure on one field still appends NULL, which keeps the value count
                        // aligned with the columns, and logs the field name.
                        strVals = strVals + ",NULL";
                        LANRERIAMessageLogger.LogMessage(MethodBase.GetCurrentMethod().Name, "Amazon Sales File upload exception In Field: " + db_col + ", (" + ex.Message + ")", System.Diagnostics.EventLogEntryType.Error);
                    }
                }

                // The placeholder is swapped for this row's values. A failed insert is logged and
                // the remaining rows continue.
                LANRERIAServiceRetObject retObj1 = LANRERIAWebDataUtility.SetData(apiData, new SetDataInfo(DatabaseType.Mysql, strQ.Replace("EXCEL_VALUES", strVals)));
                if (retObj1.ReturnCode != LANRERIAServiceError.Okay)
                    LANRERIAMessageLogger.LogMessage(MethodBase.GetCurrentMethod().Name, "Amazon Sales File upload exception : " + retObj1.Message, System.Diagnostics.EventLogEntryType.Error);
            }

            return new LANRERIAServiceRetObject(LANRERIAServiceError.Okay, "");
        }


        /// <summary>
        /// Builds the Amazon dashboard figures for the financial year running from April 1 to March
        /// 31: report totals, booked invoices and returns for the Amazon party, its ledger balance,
        /// and its settlement collections. Each figure is set only when its query returns a valid
        /// data set, so the others keep their defaults. A setup without a party ends the call with
        /// a failure, after the report totals have already been read.
        /// </summary>
        internal static LANRERIAServiceRetObject AmazonGetStastics()
        {
            LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.Failed_Unknown, "Error");
            APIExtendedData apiData = APIExtendedData.GetExtendedData(retObj);
            if (apiData == null)
                return retObj;

            DateTime dtFrom = DBMinimumDate;
            DateTime dtTo = DBMinimumDate;
            
            // In January to March the year began the previous April. From April on it began this
            // April and ends next March.
            if (DateTime.Now.Month <= 3)
            {
                dtFrom = new DateTime(DateTime.Now.Year - 1, 4, 1, 0, 0, 0);
                dtTo = new DateTime(DateTime.Now.Year, 3, 31, 23, 59, 59);
            } else
            {
                dtFrom = new DateTime(DateTime.Now.Year, 4, 1, 0, 0, 0);
                dtTo = new DateTime(DateTime.Now.Year + 1, 3, 31, 23, 59, 59);
            }

            AmazonStatstics amazonStatstics = new AmazonStatstics();

            string strParams = "";
            // Sums shipment and refund amounts and counts distinct invoice numbers of each kind
            // within the year. The counts come from subqueries because the outer sum runs over
            // individual lines.
            var dtvw = FWDataFunctions.GetMiscData("select " +
                " sum(case when d.Transaction_Type in ('Shipment', 'MFNShipment') then Invoice_Amount else 0 end) as TotalInv, " +
                " (select count(distinct Invoice_Number) from amazon_report_data where Invoice_Date >= '" + ToDateTimeString(dtFrom) + "' and Invoice_Date <= '" + ToDateTimeString(dtTo) + "' and Transaction_Type in ('Shipment', 'MFNShipment')) as TotalInv_Count, " +
                " sum(case when d.Transaction_Type = 'Refund' then Invoice_Amount else 0 end) as TotalRefund, " +
                " (select count(distinct Invoice_Number) from amazon_report_data where Invoice_Date >= '" + ToDateTimeString(dtFrom) + "' and Invoice_Date <= '" + ToDateTimeString(dtTo) + "' and Transaction_Type in ('Refund')) as TotalRefund_Count " +
                " from amazon_report_data d " +
                " where d.Invoice_Date >= '" + ToDateTimeString(dtFrom) + "' and d.Invoice_Date <= '" + ToDateTimeString(dtTo) + "' " +
                " and d.Transaction_Type in ('Shipment', 'MFNShipment', 'Refund') ", apiData.db_name, out strParams, true);

            if (dtvw.IsNotValidDataSet() == false)
            {
                DataRow dr = dtvw.Tables[0].Rows[0];
                amazonStatstics.TotalInvMTD_Amount = ToDouble(dr["TotalInv"]);
                amazonStatstics.TotalInvMTD_Count = ToInt32(dr["TotalInv_Count"]);
                amazonStatstics.TotalReturnMTD_Amount = ToDouble(dr["TotalRefund"]);
                amazonStatstics.TotalReturnMTD_Count = ToInt32(dr["TotalRefund_Count"]);
            }

            // The later queries filter by the Amazon party, so they need a setup with a party id.
            IntegrationSetup setup = GetSetup(apiData, out strParams);
            if (setup == null || string.IsNullOrWhiteSpace(setup.party_id))
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Failed_Unknown, "Amazon Integration Setup not Complete");

            string party_id = setup.party_id;

            // Counts and totals the booked sales invoices and sales returns of the Amazon party in
            // the year by testing each document's vtype.
            dtvw = FWDataFunctions.GetMiscData("select " +
                " sum(case when d.vtype = " + LANRERIAMenuMaster.SalesInvoice.GetHashCode() + " then bill_amount else 0 end) as TotalInv, " +
                " sum(case when d.vtype = " + LANRERIAMenuMaster.SalesInvoice.GetHashCode() + " then 1 else 0 end) as TotalInv_Count, " +
                " sum(case when d.vtype = " + LANRERIAMenuMaster.SalesReturn.GetHashCode() + " then bill_amount else 0 end) as TotalRefund, " +
                " sum(case when d.vtype = " + LANRERIAMenuMaster.SalesReturn.GetHashCode() + " then 1 else 0 end) as TotalRefund_Count " +
                " from EtBillFile d  where d.PartyID = '" + party_id + "' and d.VDate >= '" + ToDateTimeString(dtFrom) + "' and d.VDate <= '" + ToDateTimeString(dtTo) + "' " +
                " and d.VType in (" + LANRERIAMenuMaster.SalesInvoice.GetHashCode() + ", " + LANRERIAMenuMaster.SalesReturn.GetHashCode() + ") ", apiData.db_name, out strParams, true);

            if (dtvw.IsNotValidDataSet() == false)
            {
                DataRow dr = dtvw.Tables[0].Rows[0];
                amazonStatstics.BookedInvMTD_Amount = ToDouble(dr["TotalInv"]);
                amazonStatstics.BookedInvMTD_Count = ToInt32(dr["TotalInv_Count"]);
                amazonStatstics.BookedReturnMTD_Amount = ToDouble(dr["TotalRefund"]);
                amazonStatstics.BookedReturnMTD_Count = ToInt32(dr["TotalRefund_Count"]);
            }

            // The balance runs up to the year end with no start date. Entries with debit_credit 0
            // add and all others subtract, for example 500 on 0 and 200 on 1 give 300.
            dtvw = FWDataFunctions.GetMiscData("select " +
                " sum(case when tm.debit_credit = 0 then tm.amount else -tm.amount end) as balance " +
                " from EtTransactionMaster tm " +
                " where tm.PartyID = '" + party_id + "' and tm.PartyID is not null " +
                " and tm.VDate <= '" + ToDateTimeString(dtTo) + "' ", apiData.db_name, out strParams, true);

            if (dtvw.IsNotValidDataSet() == false)
            {
                DataRow dr = dtvw.Tables[0].Rows[0];
                amazonStatstics.PendingCollectionMTD = ToDouble(dr["balance"]);
            }


            // Totals settlement amounts, charges and TCS from market place payments of the Amazon
            // party dated within the year.
            dtvw = FWDataFunctions.GetMiscData("select sum(det.SettlementAmount) as collection, sum(det.Charges) as charges, sum(det.TCS) as tot_tcs " +
                " from EtMarketPlacePayment c " +
                " left outer join EtMarketPlacePaymentDetail det on det.VID = c.id " +
                " where c.MarketPlaceID = '" + party_id + "' " +
                " and c.VDate >= '" + ToDateTimeString(dtFrom) + "' and c.VDate <= '" + ToDateTimeString(dtTo) + "' ", apiData.db_name, out strParams, true);

            if (dtvw.IsNotValidDataSet() == false)
            {
                DataRow dr = dtvw.Tables[0].Rows[0];
                amazonStatstics.CollectionMTD = ToDouble(dr["collection"]);
                amazonStatstics.ChargesMTD = ToDouble(dr["charges"]);
                amazonStatstics.TCSMTD = ToDouble(dr["tot_tcs"]);
            }

            // The figures are serialized into JsonDataTable of the preset result, which is then
            // passed on as a success.
            retObj.JsonDataTable = ClassToJson(amazonStatstics);
            return LANRERIAWebGenericFunction.ReturnOK(retObj);
        }

        /// <summary>
        /// Returns the report lines of the current April-to-March year for either shipments or
        /// refunds, as JSON.
        /// </summary>
        internal static LANRERIAServiceRetObject AmazonInvoiceDetail(LANRERIAMenuMaster VType)
        {
            LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.Failed_Unknown, "Error");
            APIExtendedData apiData = APIExtendedData.GetExtendedData(retObj);
            if (apiData == null)
                return retObj;

            DateTime dtFrom = DBMinimumDate;
            DateTime dtTo = DBMinimumDate;

            if (DateTime.Now.Month <= 3)
            {
                dtFrom = new DateTime(DateTime.Now.Year - 1, 4, 1, 0, 0, 0);
                dtTo = new DateTime(DateTime.Now.Year, 3, 31, 23, 59, 59);
            }
            else
            {
                dtFrom = new DateTime(DateTime.Now.Year, 4, 1, 0, 0, 0);
                dtTo = new DateTime(DateTime.Now.Year + 1, 3, 31, 23, 59, 59);
            }

            string strWhere = "";
            // SalesInvoice selects both shipment types, and every other VType value selects
            // refunds.
            if (VType == LANRERIAMenuMaster.SalesInvoice)
                strWhere = strWhere + " and d.Transaction_Type in ('Shipment', 'MFNShipment') ";
            else
                strWhere = strWhere + " and d.Transaction_Type in ('Refund') ";

            string strParams = "";
            var dtvw = FWDataFunctions.GetMiscData("select *  from amazon_report_data d " +
                " where d.Invoice_Date >= '" + ToDateTimeString(dtFrom) + "' and d.Invoice_Date <= '" + ToDateTimeString(dtTo) + "' " + strWhere, apiData.db_name, out strParams, true);

            // An empty result is a success with no data, not an error.
            if (dtvw.IsNotValidDataSet() == true)
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Okay, "");

            retObj.JsonDataTable = LANRERIAConvert.DataTableToJSon(dtvw.Tables[0]);
            return LANRERIAWebGenericFunction.ReturnOK(retObj);
        }

        /// <summary>
        /// Requests yesterday's B2B and B2C reports, covering yesterday from midnight to 23:59:59.
        /// The outcomes of both requests are ignored, so the call returns Okay whenever a context
        /// exists.
        /// </summary>
        internal static LANRERIAServiceRetObject AmazonScheduleReportRequest()
        {
            LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.Failed_Unknown, "Error");
            APIExtendedData apiData = APIExtendedData.GetExtendedData(retObj);
            if (apiData == null)
                return retObj;

            DateTime dtYesterday = DateTime.Now.AddDays(-1);
            DateTime dtFrom = new DateTime(dtYesterday.Year, dtYesterday.Month, dtYesterday.Day, 0, 0, 0);
            DateTime dtTo = new DateTime(dtYesterday.Year, dtYesterday.Month, dtYesterday.Day, 23, 59, 59);

            ReportRequest(apiData, AmazonReportRequestMode.AB2BMTR, ToDateTimeString(dtFrom), ToDateTimeString(dtTo));
            ReportRequest(apiData, AmazonReportRequestMode.B2CMTR, ToDateTimeString(dtFrom), ToDateTimeString(dtTo));

            return new LANRERIAServiceRetObject(LANRERIAServiceError.Okay, "");
        }

        /// <summary>
        /// Lists settlements that no market place payment voucher references yet, matching
        /// settlement_id against RefDocNo and ignoring null RefDocNo values.
        /// </summary>
        internal static LANRERIAServiceRetObject AmazonGetPendingSettlement()
        {
            LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.Failed_Unknown, "Error");
            APIExtendedData apiData = APIExtendedData.GetExtendedData(retObj);
            if (apiData == null)
                return retObj;

            string strParams = "";
            // DISTINCT collapses the per-order rows of a settlement into one row for each
            // settlement header.
            var dtvw = FWDataFunctions.GetMiscData("select distinct settlement_id, start_date, end_date, deposite_date, total_amount " +
                " from amazon_report_settlement " +
                " where settlement_id not in (select RefDocNo from EtMarketPlacePayment where RefDocNo is not null) " +
                " order by start_date", apiData.db_name, out strParams, true);

            if (dtvw.IsNotValidDataSet())
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Okay, "");

            retObj.JsonDataTable = LANRERIAConvert.DataTableToJSon(dtvw.Tables[0]);
            return LANRERIAWebGenericFunction.ReturnOK(retObj);
        }

        /// <summary>
        /// Creates one market place payment voucher for each settlement id given. The header comes
        /// from the settlement's first row, and there is one detail for each row that has an order
        /// id. Save failures are collected and returned together as a failure, and exceptions end
        /// the run.
        /// </summary>
        internal static LANRERIAServiceRetObject AmazonGenerateMarketPlacePaymentVoucher(string location_id, string cash_bank_gl_id, List<string> lstDetail)
        {
            if (location_id == null)
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Failed_Unknown, "Invalid Input: location_id");

            if (lstDetail == null || lstDetail.Count <= 0)
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Failed_Unknown, "Invalid Input: lstDetail");

            LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.Failed_Unknown, "Error");
            string err = "";

            try
            {
                APIExtendedData apiData = APIExtendedData.GetExtendedData(retObj);
                if (apiData == null)
                    return retObj;

                // err receives any setup message through the out parameter and then also collects
                // save errors.
                IntegrationSetup setup = GetSetup(apiData, out err);
                string party_id = setup.party_id;


                // Builds the quoted IN list in the same way as AmazonGenerateInvoice.
                string strLst = "";

                foreach (var item in lstDetail)
                    strLst = strLst + "'" + EscapeSql(item) + "',";

                strLst = strLst.Remove(strLst.Length - 1);

                string strParam1 = "";
                var dtvw = FWDataFunctions.GetMiscData("Select * from amazon_report_settlement " +
                    " where settlement_id in (" + strLst + ") order by settlement_id ", apiData.db_name, out strParam1, true);

                if (dtvw.IsNotValidDataSet())
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.Failed_Unknown, "Invalid Input: lstDetail");

                // Vouchers follow the order of the input list. An id with no stored rows is
                // skipped, and an id listed twice is processed twice.
                foreach (string settlement_id in lstDetail)
                {
                    var dr1 = dtvw.Tables[0].Select("settlement_id = '" + settlement_id + "'");

                    if (dr1 == null || dr1.Length == 0)
                        continue;

                    // Date, reference, narration and total all come from the first row, since they
                    // repeat across the rows of one settlement.
                    DataRow dr = dr1[0];

                    LANRERIAWebMarketPlacePaymentInfo retailInfo = new LANRERIAWebMarketPlacePaymentInfo();
                    retailInfo.CommonInfo.ID = Guid.NewGuid().ToString();
                    retailInfo.CommonInfo.Branch.id = location_id;
                    retailInfo.Party.id = party_id;
                    // The deposit date serves as both the voucher date and the reference date.
                    retailInfo.CommonInfo.VDate = ToDateTimeString(dr["deposite_date"]);
                    retailInfo.CommonInfo.VNo = new LANRERIAWebVoucherNumberInfo();
                    retailInfo.CommonInfo.ReferenceNo = LANRERIAConvert.ToString(dr["settlement_id"]);
                    retailInfo.CommonInfo.ReferenceDate = ToDateTimeString(dr["deposite_date"]);
                    retailInfo.CommonInfo.Narration = LANRERIAConvert.ToString(dr["narration"]);
                    retailInfo.TotalBillAmount = ToDouble(dr["total_amount"]);
                    retailInfo.BankGL.id = cash_bank_gl_id;
                    retailInfo.Detail = new List<LANRERIAWebMarketPlacePaymentDetailInfo>();

                    // Rows without an order id, such as settlement-level lines, add no detail, but
                    // the header total still includes them.
                    foreach (var drv in dr1)
                    {
                        if (string.IsNullOrWhiteSpace(LANRERIAConvert.ToString(drv["order_id"])))
                            continue;

                        LANRERIAWebMarketPlacePaymentDetailInfo detail = new LANRERIAWebMarketPlacePaymentDetailInfo();
                        detail.ID = Guid.NewGuid().ToString();
                        detail.OrderID = LANRERIAConvert.ToString(drv["order_id"]);
                        detail.PaymentType = MarketPlacePaymentType.Order;
                        detail.FAType = MarketPlaceFAType.FAOnCollection;
                        detail.FAFee = 0;
                        // The settlement amount adds all four columns, and total charges add
                        // charges and promo. For example amount 900, charges 50, tcs 9 and promo
                        // 41 give SettlementAmount 1000 and TotalCharges 91.
                        detail.SettlementAmount = ToDouble(drv["amount"]) + ToDouble(drv["charges"]) + ToDouble(drv["tcs"]) + ToDouble(drv["promo"]);
                        detail.TotalCharges = ToDouble(drv["charges"]) + ToDouble(drv["promo"]);
                        detail.TCS = ToDouble(drv["tcs"]);
                        retailInfo.Detail.Add(detail);
                    }

                    // The final flag is passed as it stands to the save routine.
                    retObj = FWDataFunctions.SaveUpdate_MarketPlacePayment(apiData, retailInfo, false);

                    if (retObj.ReturnCode != LANRERIAServiceError.Okay)
                    {
                        err = err + $"Settlement No: {dr["settlement_id"]} Error: {retObj.Message}" + Environment.NewLine;
                    }
                }

                if (string.IsNullOrWhiteSpace(err) == false)
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.Failed_Unknown, err);

                return new LANRERIAServiceRetObject(LANRERIAServiceError.Okay, "");
            }
            catch (Exception ex)
            {
                LANRERIAMessageLogger.LogMessageException(MethodBase.GetCurrentMethod().Name, ex);
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Failed_Unknown, "API: AmazonGenerateMarketPlacePaymentVoucher" + Environment.NewLine + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Runs GetReport for every pending B2B and B2C request without a request id. Its results
        /// are ignored, and Okay is returned whenever a context exists.
        /// </summary>
        internal static LANRERIAServiceRetObject AmazonScheduleGetReport()
        {
            LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.Failed_Unknown, "Error");
            APIExtendedData apiData = APIExtendedData.GetExtendedData(retObj);
            if (apiData == null)
                return retObj;

            GetReport(apiData, AmazonReportRequestMode.AB2BMTR, "");
            GetReport(apiData, AmazonReportRequestMode.B2CMTR, "");

            return new LANRERIAServiceRetObject(LANRERIAServiceError.Okay, "");
        }

        /// <summary>
        /// Lists report lines of the chosen transaction kind whose invoice date or credit note date
        /// falls within the given days. The list can be limited to lines already booked as
        /// invoices, or to lines not booked yet.
        /// </summary>
        internal static LANRERIAServiceRetObject AmazonProcessInvoiceData(string from_date, string to_date, LANRERIAMenuMaster Transaction_Type, LANRERIAPendingClear pending_clear)
        {
            LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.Failed_Unknown, "Error");
            APIExtendedData apiData = APIExtendedData.GetExtendedData(retObj);
            if (apiData == null)
                return retObj;

            string strWhere = "";
            DateTime dtFrom = LANRERIAConvert.ToDateTimeFromString(from_date);
            DateTime dtTo = LANRERIAConvert.ToDateTimeFromString(to_date);

            string vType = "";

            // vType holds the document type numbers used to match booked documents. Any
            // transaction type other than SalesInvoice and SalesReturn selects both kinds.
            if (Transaction_Type == LANRERIAMenuMaster.SalesInvoice)
            {
                strWhere = strWhere + " and Transaction_Type in ('Shipment', 'MFNShipment') ";
                vType = LANRERIAMenuMaster.SalesInvoice.GetHashCode().ToString();
            }
            else if (Transaction_Type == LANRERIAMenuMaster.SalesReturn)
            {
                strWhere = strWhere + " and Transaction_Type = 'Refund'";
                vType = LANRERIAMenuMaster.SalesReturn.GetHashCode().ToString();
            }
            else
            {
                strWhere = strWhere + " and Transaction_Type in ('Shipment', 'Refund','MFNShipment') ";
                vType = LANRERIAMenuMaster.SalesInvoice.GetHashCode() + ", " + LANRERIAMenuMaster.SalesReturn.GetHashCode();
            }

            // A line counts as booked when its Invoice_Number appears as ref_vno on tr_invoice
            // with a matching vtype. Any other pending_clear value applies no such filter.
            if (pending_clear == LANRERIAPendingClear.NotCleared)
                strWhere = strWhere + $" and Invoice_Number not in (select ref_vno from tr_invoice where ref_vno is not null and vtype in ({vType}))";
            else if (pending_clear == LANRERIAPendingClear.Cleared)
                strWhere = strWhere + $" and Invoice_Number in (select ref_vno from tr_invoice where ref_vno is not null and vtype in ({vType}))";

            // Either date can place a line in the range, so a refund invoiced earlier but credited
            // within the period still appears. Both bounds cover whole days.
            strWhere = strWhere + $" and (     (Invoice_Date >= '{dtFrom.ToString("yyyy-MM-dd 00:00:00")}' and Invoice_Date <= '{dtTo.ToString("yyyy-MM-dd 23:59:59")}')  OR (Credit_Note_Date >= '{dtFrom.ToString("yyyy-MM-dd 00:00:00")}' and Credit_Note_Date <= '{dtTo.ToString("yyyy-MM-dd 23:59:59")}')  ) ";

            string strParams = "";
            // where 1=1 lets every built clause start with "and".
            var dtvw = FWDataFunctions.GetMiscData("select *  from amazon_report_data " +
                $" where 1=1 {strWhere}", apiData.db_name, out strParams, true);
            if (dtvw.IsNotValidDataSet() == true)
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Okay, "");

            retObj.JsonDataTable = LANRERIAConvert.DataTableToJSon(dtvw.Tables[0]);
            return LANRERIAWebGenericFunction.ReturnOK(retObj);
        }

        /// <summary>
        /// Lists requests that are neither loaded nor cancelled. request_id is returned twice, once
        /// under the alias ID.
        /// </summary>
        internal static LANRERIAServiceRetObject AmazonGetPendingReportRequest()
        {
            LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.Failed_Unknown, "Error");
            APIExtendedData apiData = APIExtendedData.GetExtendedData(retObj);
            if (apiData == null)
                return retObj;

            string strParams = "";
            var dtvw = FWDataFunctions.GetMiscData("select req.request_id as ID, req.request_id, " +
                " req.report_type, req.start_date, req.end_date " +
                " from amazon_report_request req " +
                " where req.status <> '" + RequestStatus.REPORT_UPLOADED_IN_DB.ToString() + "' and req.status <> '" + RequestStatus.CANCELLED.ToString() + "'", apiData.db_name, out strParams, true);

            if (dtvw.IsNotValidDataSet())
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Okay, "");

            retObj.JsonDataTable = LANRERIAConvert.DataTableToJSon(dtvw.Tables[0]);
            return LANRERIAWebGenericFunction.ReturnOK(retObj);
        }

        /// <summary>
        /// Fetches settlement reports through the integration and stores them. Each report gets one
        /// request row marked REPORT_UPLOADED_IN_DB with its generated report id, then its
        /// settlement lines go into amazon_report_settlement. Any exception becomes a
        /// Failed_Unknown result with its message.
        /// </summary>
        internal static LANRERIAServiceRetObject GenerateSettlementReport(APIExtendedData apiData, string from_date, string to_date)
        {
            try
            {
                string strParams = "";
                IntegrationSetup setup = GetSetup(apiData, out strParams);

                // The ids of settlement reports already recorded are passed to the integration
                // call along with the date range.
                var dtvw = FWDataFunctions.GetMiscData("select report_id " +
                    " from amazon_report_request " +
                    " where report_type = '" + Integration.AmazonIntegration.GetReportType(AmazonReportRequestMode.SettlementReport_V2) + "' " +
                    " and report_id is not null", apiData.db_name, out strParams, true);

                IntegrationRetObject saveres = Integration.AmazonIntegration.GenerateSettlementReport(setup, from_date, to_date, dtvw);

                if (saveres == null)
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.Failed_Unknown, "Response is null");

                if (saveres.ReturnCode != IntegrationReturnCode.Okay)
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.Failed_Unknown, saveres.Message);

                // On success Message holds a JSON list of reports, each with its own detail lines.
                List<amazon_generate_settlement_response> retdata = LANRERIAConvert.JsonToClass(typeof(List<amazon_generate_settlement_response>), saveres.Message) as List<amazon_generate_settlement_response>;

                if (retdata == null)
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.Failed_Unknown, "Unable to cast response");

                foreach (amazon_generate_settlement_response obj in retdata)
                {
                    List<SetDataInfo> setdatalist = new List<SetDataInfo>();
                    // The request row has an empty Amazon request id, because these reports are
                    // stored directly as loaded rather than going through the REQUESTED stage.
                    setdatalist.Add(new SetDataInfo(DatabaseType.Mysql, FCADBQueries.LANRERIASetQuerySubType.SaveAmazonReportRequest,
                        new QueryParamML(ParamTypeML.QUERY_PARAM_GUID, Guid.NewGuid(), 0),
                        new QueryParamML(ParamTypeML.QUERY_PARAM_DATETIME, DateTime.Now, 0),
                        new QueryParamML(ParamTypeML.QUERY_PARAM_STR, "", 0),
                        new QueryParamML(ParamTypeML.QUERY_PARAM_STR, Integration.AmazonIntegration.GetReportType(AmazonReportRequestMode.SettlementReport_V2), 0),
                        new QueryParamML(ParamTypeML.QUERY_PARAM_DATE, obj.start_date, 0),
                        new QueryParamML(ParamTypeML.QUERY_PARAM_DATE, obj.end_date, 0),
                        new QueryParamML(ParamTypeML.QUERY_PARAM_STR, RequestStatus.REPORT_UPLOADED_IN_DB.ToString(), 0),
                        new QueryParamML(ParamTypeML.QUERY_PARAM_STR, obj.generated_report_id, 0)));

                    LANRERIAWebDataUtility.SetData(apiData, setdatalist);

                    // The same list is cleared and reused, so the settlement rows of each report
                    // are written in a single SetData call separate from its request row.
                    setdatalist.Clear();
                    foreach (amazon_generate_settlement_response_detail detail in obj.detail)
                    {
                        // Each detail line keeps the settlement header dates and total next to its
                        // order amounts. AmazonGenerateMarketPlacePaymentVoucher later reads these
                        // columns back by settlement id.
                        setdatalist.Add(new SetDataInfo(DatabaseType.Mysql, FCADBQueries.LANRERIASetQuerySubType.SaveAmazonReportSettlement,
                        new QueryParamML(ParamTypeML.QUERY_PARAM_GUID, Guid.NewGuid(), 0),
                         new QueryParamML(ParamTypeML.QUERY_PARAM_DATETIME, DateTime.Now, 0),
                         new QueryParamML(ParamTypeML.QUERY_PARAM_STR, detail.settlement_id, 0),
                         new QueryParamML(ParamTypeML.QUERY_PARAM_DATE, detail.settlement_start_date, 0),
                         new QueryParamML(ParamTypeML.QUERY_PARAM_DATE, detail.settlement_end_date, 0),
                         new QueryParamML(ParamTypeML.QUERY_PARAM_DATE, detail.settlement_deposite_date, 0),
                         new QueryParamML(ParamTypeML.QUERY_PARAM_DOUBLE, detail.total_amount, 0),
                         new QueryParamML(ParamTypeML.QUERY_PARAM_STR, detail.order_id, 0),
                         new QueryParamML(ParamTypeML.QUERY_PARAM_DOUBLE, detail.amount, 0),
                         new QueryParamML(ParamTypeML.QUERY_PARAM_DOUBLE, detail.tcs, 0),
                         new QueryParamML(ParamTypeML.QUERY_PARAM_DOUBLE, detail.charges, 0),
                         new QueryParamML(ParamTypeML.QUERY_PARAM_DOUBLE, detail.promo, 0),
                         new QueryParamML(ParamTypeML.QUERY_PARAM_DOUBLE, detail.net_pay, 0),
                         new QueryParamML(ParamTypeML.QUERY_PARAM_STR, detail.narration, 250)));
                    }

                    LANRERIAWebDataUtility.SetData(apiData, setdatalist);

                }
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Okay, "");
            }
            catch (Exception ex)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Failed_Unknown, "Error in Get Settlement " + ex.Message);
            }
        }
    }
    // End of Amazon
}
