/*
 * Saves the opening unpaid bills entered for one party. It builds a single ordered list of write
 * queries and runs them together at the end. First it queues deletes that clear the rows matching
 * the header's division, branch, currency, party and sub-party, plus any detail IDs listed for
 * removal. For each detail row it then queues four inserts: an invoice header, a bill-outstanding
 * record, a one-line invoice detail and a detail extension. Item unit data is read once in bulk
 * before that loop. The list then goes to the financial-posting step, and only afterwards to
 * SetData for execution, unless the caller asked for the posting result alone.
 */
using System;
using System.Collections.Generic;
using LANRERIAIntUtility;
using System.Data;

namespace SyreZa
{
    internal static partial class FWConfigurationFunction
    {
       
        /// <summary>
        /// Returns a LANRERIAServiceRetObject whose ReturnCode is FWOK only when both posting and
        /// the final SetData succeed. Any earlier return leaves the queued queries unexecuted by
        /// this method, because SetData is the last call. When GetFinancePosting is true, the
        /// method returns the posting result and never calls SetData, so nothing queued here is
        /// executed by this method. NewMode is accepted but is not read in this body.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_OpeningUnPaidBills(APIExtendedData apiData, bool NewMode, LANRERIAWebOpeningUnPaidBillsInfo info, bool GetFinancePosting = false)
        {

            // A null header is rejected before any lookup or query is built, so the null check
            // needs no try block.
            if (info == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.FWErrorInvalidInput, "InvalidInput: info");
            }
            // The same currentForm value is sent as an integer in the delete queries and in every
            // insert below. Keep it identical across them if one is changed.
            LANRERIAMenuMaster currentForm = LANRERIAMenuMaster.frmOpeningUnpaidBills;
            // This placeholder error result is replaced by the posting result before it is ever
            // returned.
            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.FWError, "Error");
            // Query list shared by the whole save. Its order is the execution order handed to
            // posting and SetData: the deletes come first, then four inserts per valid detail row.
            List<SetDataInfo> Queries = new List<SetDataInfo>();
            string errMessage = string.Empty;

            // The company/division setup is fetched outside the try block, so an exception thrown
            // here is not turned into an error result by the catch below. Failure is signalled
            // through errMessage rather than by a null return. Its General.BaseCurrencyID is used
            // later as the fallback currency for each row.
            FCANCompanyDivisionSetup compDivSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out errMessage);
            // A non-blank errMessage is treated as failure even if a setup object came back.
            if (!string.IsNullOrWhiteSpace(errMessage))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.FWError, errMessage));
            }


            // From here on, any exception is caught and returned as an FWError carrying the
            // exception message. This includes a null info.Detail or a null nested id object on a
            // row.
            try
            {
                // The first delete clears the rows keyed by the header's division, branch,
                // currency, party and sub-party for this form. Because it is queued before the
                // inserts, re-saving the same header replaces rather than duplicates the bills.
                Queries.Add(new SetDataInfo(DatabaseType.MerpDB, FCADBQueries.LANRERIASetQuerySubType.DeleteOpeningUnpaidBillsSecondary, new QueryParamML[] {
                        new QueryParamML(ParamTypeML.Guid, info.DivisionID),
                        new QueryParamML(ParamTypeML.Guid, info.BranchID),
                        new QueryParamML(ParamTypeML.Guid, info.CurrencyID),
                        new QueryParamML(ParamTypeML.Guid, info.PartyID),
                        new QueryParamML(ParamTypeML.Guid, info.SubPartyID),
                        new QueryParamML(ParamTypeML.Int, currentForm.GetHashCode())}));
                // DeleteIDs is passed through as one string parameter; this code does not split or
                // check it. The detail delete is queued only when the string has non-whitespace
                // content.
                if (!string.IsNullOrWhiteSpace(info.DeleteIDs))
                {
                    // This delete runs after the header-scoped delete and before any insert,
                    // following list order.
                    Queries.Add(new SetDataInfo(DatabaseType.MerpDB, FCADBQueries.LANRERIASetQuerySubType.DeleteopeningunPaidBillsDetail, new QueryParamML[]
                   {   new QueryParamML(ParamTypeML.String, info.DeleteIDs),
                       new QueryParamML(ParamTypeML.Int, currentForm.GetHashCode())}));
                }

                //Get Party ledger ID
                Guid PartyLedgerID = LANRERIAConvert.ToGuid(LANRERIAWebServiceStaticData.GetPartyMasterInfo(apiData, info.PartyID, out errMessage).GL.id);
                // The party lookup reports failure through errMessage. The ledger GUID found here
                // is sent as the second parameter of every invoice insert, so all rows of one save
                // share the header party's ledger even though each row also sends its own
                // Party.id.
                if (!string.IsNullOrWhiteSpace(errMessage))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.FWError, errMessage));
                }
                //Get Item id and validate
                string ItemID = "";
                // The first pass over the details only collects item GUIDs for one bulk lookup; no
                // queries are added here.
                foreach (LANRERIAWebOpeningUnPaidBillsDetail row in info.Detail)
                {
                    // A missing or unparsable item id is replaced by the default journal item.
                    // Because of that, a row without an item still posts against a valid item.
                    Guid SingleItemID = LANRERIAConvert.ToGuid(row.Item.id);
                    if (SingleItemID == Guid.Empty)
                    {
                        SingleItemID = LANRERIAGuidConstants.DefJournalItem;
                    }
                    // A row is dropped from the ID list only if the fallback constant itself is
                    // empty.
                    if (SingleItemID == Guid.Empty) continue;
                    // The ID list is built as quoted, comma-terminated GUIDs. For example, two
                    // items g1 and g2 give "'g1','g2',", and the trailing comma is removed below.
                    ItemID += "'" + SingleItemID + "',";
                }
                // An empty list means no row had a usable item, so the save stops before any
                // database read. This result is returned directly, without passing through
                // ReturnWithQuery.
                if (string.IsNullOrWhiteSpace(ItemID))
                {
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.FWError, "Invalid Item ID in all rows");
                }

                // Holds the ID and InventoryUnitID of every referenced item; the second loop looks
                // rows up in its first table.
                DataSet dsMiscData = null;
                if (!string.IsNullOrWhiteSpace(ItemID))
                {
                    // Strips the final comma so that "'g1','g2'," becomes "'g1','g2'" inside the
                    // IN list.
                    ItemID = ItemID.Remove(ItemID.Length - 1);
                    // Duplicate item GUIDs from several rows simply repeat inside the IN list. The
                    // query still returns one row per distinct item.
                    string getItemSQL = "Select ID, InventoryUnitID From MstItem Where ID IN (" + ItemID + ")";
                    // Runs the read against apiData.db_name. A read error aborts the save with
                    // that message.
                    dsMiscData = FWDataFunctions.GetMiscData(getItemSQL, apiData.db_name, out errMessage, true);
                    if (!string.IsNullOrWhiteSpace(errMessage))
                    {
                        return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.FWError, errMessage));
                    }
                }
                // If no item rows come back, every detail would be skipped in the next loop. The
                // save is therefore rejected here instead of posting only the deletes.
                if (LANRERIAValidateData.IsNotValidDataSet(dsMiscData))
                {
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.FWError, "Invalid Item ID in all rows");
                }


                // The second pass queues the four inserts for each row. It repeats the same item
                // fallback as the first pass so that the lookup key matches the ID sent in the
                // query.
                foreach (var row in info.Detail)
                {
                    // The row currency wins. An empty or unparsable value falls back to the
                    // company base currency taken from the setup loaded at the start.
                    Guid cid = LANRERIAConvert.ToGuid(row.Currency.id);
                    if (cid == Guid.Empty) cid = LANRERIAConvert.ToGuid(compDivSetup.General.BaseCurrencyID);
                    Guid ItemIDs = LANRERIAConvert.ToGuid(row.Item.id);
                    if (ItemIDs == Guid.Empty)
                    {
                        ItemIDs = LANRERIAGuidConstants.DefJournalItem;
                    }
                    // This matches the first pass: a row with no usable item, even after the
                    // fallback, adds nothing.
                    if (ItemIDs == Guid.Empty) continue;

                    //Get Inventory Unit Id for Item
                    DataRow[] dsMiscRow = dsMiscData.Tables[0].Select("ID = '" + ItemIDs + "'");
                    // Select filters the in-memory item table by the row's GUID. A row whose item
                    // was not returned by the read is skipped silently, so it gets none of the
                    // four inserts and the save can still succeed.
                    if (dsMiscRow == null || dsMiscRow.Length == 0)
                    {
                        continue;
                    }

                    // Builds the bill reference stored in both the invoice and the outstanding
                    // record. Prefix "A", BillNo "12" and Suffix "X" give "A/12/X"; with neither
                    // prefix nor suffix it is just "12".
                    string MarkAsPaidBillRefNo = string.Empty;
                    if (LANRERIAValidateData.IsValidString(row.Prefix)) MarkAsPaidBillRefNo += row.Prefix + "/";
                    MarkAsPaidBillRefNo += row.BillNo;

                    // A suffix is appended with its own separator only when IsValidString accepts
                    // it, so no trailing slash appears without one.
                    if (LANRERIAValidateData.IsValidString(row.Suffix)) MarkAsPaidBillRefNo += "/" + row.Suffix;

                    // A zero rate is replaced by 1, which treats the amount as already in the base
                    // currency. This also keeps later conversions from multiplying or dividing by
                    // zero.
                    double ConversionRate = row.ConversionRate;
                    if (ConversionRate == 0) ConversionRate = 1;
                    // A foreign-currency amount given by the caller is kept. When it is zero, it
                    // is derived from Amount with the adjusted rate and the header's CurrencyID,
                    // not the row's cid.
                    double FCAmount = row.FC_Amount;
                    if (FCAmount == 0) FCAmount = LANRERIAConvert.ToTransCurrency(row.Amount, ConversionRate, LANRERIAConvert.ToGuid(info.CurrencyID));

                    // The base conversion rate is looked up separately for each row, using its
                    // bill date converted from string. Rows with different dates can therefore
                    // store different rates. A lookup error on any row aborts the whole save,
                    // including rows already queued.
                    double BaseConversionRate = LANRERIAWebGenericUtility.GetCurrencyConversionRate(apiData,
                        LANRERIAConvert.ToDateTimeFromString(row.BillDate), out errMessage);
                    if (!string.IsNullOrWhiteSpace(errMessage))
                    {
                        return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.FWError, errMessage));
                    }

                    // The invoice header insert. Each QueryParamML carries only a type and a
                    // value, no name, so values are matched by position: adding or removing one
                    // shifts every later value. row.ID is the document key that the three
                    // following inserts also reference. Amount fills the net, taxable and
                    // net-amount slots, while BillNetAmount goes separately into the slot marked
                    // Amt1. Most other slots are sent as zero, empty or null.
                    Queries.Add(new SetDataInfo(DatabaseType.MerpDB, FCADBQueries.LANRERIASetQuerySubType.SaveEtInvoice, new QueryParamML[]{
                        new QueryParamML(ParamTypeML.Guid, row.ID),
                        new QueryParamML(ParamTypeML.Guid, PartyLedgerID),
                        new QueryParamML(ParamTypeML.Guid, null),
                        new QueryParamML(ParamTypeML.Guid, row.Party.id),
                        new QueryParamML(ParamTypeML.Guid, row.SubParty.id),
                        new QueryParamML(ParamTypeML.Guid, row.Branch.id),
                        new QueryParamML(ParamTypeML.Guid, null),
                        new QueryParamML(ParamTypeML.Guid, row.Division.id),
                        new QueryParamML(ParamTypeML.String, row.Prefix),
                        new QueryParamML(ParamTypeML.String, row.BillNo),
                        new QueryParamML(ParamTypeML.String, row.Suffix),
                        new QueryParamML(ParamTypeML.DateTime, row.BillDate),
                        new QueryParamML(ParamTypeML.DateTime, row.DueDate),
                        new QueryParamML(ParamTypeML.String, row.RefNo),
                        new QueryParamML(ParamTypeML.DateTime, row.RefDate),
                        new QueryParamML(ParamTypeML.Int, currentForm.GetHashCode()),
                        new QueryParamML(ParamTypeML.Int, row.DrCr),
                        new QueryParamML(ParamTypeML.Guid, row.Salesman.id),
                        new QueryParamML(ParamTypeML.Guid, null),
                        new QueryParamML(ParamTypeML.Double, row.Amount),//netamount
                        new QueryParamML(ParamTypeML.Double, row.Amount),//taxableamount
                        new QueryParamML(ParamTypeML.Double, 0),//discount
                        new QueryParamML(ParamTypeML.Guid, null),//discountpct
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, row.Amount),//netAmt
                        new QueryParamML(ParamTypeML.Guid, cid),//currencyId
                        new QueryParamML(ParamTypeML.Double, ConversionRate),//ConversionRate
                        new QueryParamML(ParamTypeML.Double, FCAmount),
                        new QueryParamML(ParamTypeML.Double, BaseConversionRate),
                        new QueryParamML(ParamTypeML.Double, 0),//ExpenseAmount
                        new QueryParamML(ParamTypeML.String, string.Empty),   //Note
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.String, MarkAsPaidBillRefNo),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Guid, null),
                        new QueryParamML(ParamTypeML.Int, 0),
                        new QueryParamML(ParamTypeML.Int, 0),
                        new QueryParamML(ParamTypeML.Int, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Guid, null),
                        new QueryParamML(ParamTypeML.Guid, null),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Guid, null),
                        new QueryParamML(ParamTypeML.Guid, null),
                        new QueryParamML(ParamTypeML.Guid, null),
                        new QueryParamML(ParamTypeML.Guid, null),
                        new QueryParamML(ParamTypeML.Guid, null),
                        new QueryParamML(ParamTypeML.Double, row.BillNetAmount),//Amt1
                        new QueryParamML(ParamTypeML.Guid, null),//GSTJVID
                        new QueryParamML(ParamTypeML.Int, 0),   //GSTApplicable
                        new QueryParamML(ParamTypeML.Double, 0),   //GSTTransactiontype
                        new QueryParamML(ParamTypeML.Int, 0),  //RCMAvailable
                        new QueryParamML(ParamTypeML.String, string.Empty),  //Remark
                        new QueryParamML(ParamTypeML.Guid, null),//GSTVoucherTypeId
                        new QueryParamML(ParamTypeML.Double, 0),//CashDiscountApplicableAmt
                        new QueryParamML(ParamTypeML.Double, 0),//CashDiscountAmt
                        new QueryParamML(ParamTypeML.Double, 0),  //PartyGSTTransactionType
                        new QueryParamML(ParamTypeML.Guid, null),//SourceRefDocId
                        new QueryParamML(ParamTypeML.Guid, null),//CashPurchaseId
                        new QueryParamML(ParamTypeML.DateTime, null),//SessionDateTime
                        new QueryParamML(ParamTypeML.Int, 0),//DocIsConfirmed
                        new QueryParamML(ParamTypeML.String, string.Empty),//UserDefinedNo
                        new QueryParamML(ParamTypeML.Guid, null),//RegdUnregdID
                        new QueryParamML(ParamTypeML.Double, 0),//TransportationDistance
                        new QueryParamML(ParamTypeML.Int, 0),//DocumentStatus
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Guid, null),
                        new QueryParamML(ParamTypeML.Guid, null),
                        new QueryParamML(ParamTypeML.String, ""),
                        new QueryParamML(ParamTypeML.Guid, null),
                        new QueryParamML(ParamTypeML.Double, 0)}));

                    // Outstanding-bill record for the invoice. It gets a fresh GUID on every save,
                    // so only the preceding deletes keep repeated saves from leaving duplicate
                    // records. row.ID and the bill reference are sent twice, once as the document
                    // and once as its reference. The record is typed InitalRef with the row's
                    // DrCr, amount, currency and both rates.
                    Queries.Add(new SetDataInfo(DatabaseType.MerpDB, FCADBQueries.LANRERIASetQuerySubType.SaveEtBillOutstanding, new QueryParamML[]
                    {
                        new QueryParamML(ParamTypeML.Guid, Guid.NewGuid()),
                        new QueryParamML(ParamTypeML.Guid, row.ID),
                        new QueryParamML(ParamTypeML.Guid, null),
                        new QueryParamML(ParamTypeML.String, MarkAsPaidBillRefNo),
                        new QueryParamML(ParamTypeML.DateTime,row.BillDate),
                        new QueryParamML(ParamTypeML.Int,currentForm.GetHashCode()),
                        new QueryParamML(ParamTypeML.Guid,row.Branch.id),
                        new QueryParamML(ParamTypeML.Guid,row.Division.id),
                        new QueryParamML(ParamTypeML.Guid,row.Party.id),
                        new QueryParamML(ParamTypeML.Guid,row.SubParty.id),
                        new QueryParamML(ParamTypeML.Guid,row.ID),
                        new QueryParamML(ParamTypeML.String,MarkAsPaidBillRefNo),
                        new QueryParamML(ParamTypeML.DateTime,row.BillDate),
                        new QueryParamML(ParamTypeML.Int,row.DrCr),//dr=1 cr=2
                        new QueryParamML(ParamTypeML.Double,row.Amount),
                        new QueryParamML(ParamTypeML.Guid,cid),
                        new QueryParamML(ParamTypeML.Double,ConversionRate),
                        new QueryParamML(ParamTypeML.Double,FCAmount),
                        new QueryParamML(ParamTypeML.Double,BaseConversionRate),
                        new QueryParamML(ParamTypeML.Double,0),//ExpenseAmount
                        new QueryParamML(ParamTypeML.Double,0),//DiscountRevenueAmount
                        new QueryParamML(ParamTypeML.Double,0),//TaxRevenueAmount
                        new QueryParamML(ParamTypeML.Double,0),//FCExpenseAmount
                        new QueryParamML(ParamTypeML.Double,0),//FCDiscountRevenueAmount
                        new QueryParamML(ParamTypeML.Double,0),//FCTaxRevenueAmount
                        new QueryParamML(ParamTypeML.Int,LANRERIABillOutstandingType.InitalRef.GetHashCode()),//BillOutstandingType
                        new QueryParamML(ParamTypeML.Double,0), //Interest Amount
                        new QueryParamML(ParamTypeML.Int,0),//BillPassingStatus
                        new QueryParamML(ParamTypeML.String,string.Empty),//RefNo2
                        new QueryParamML(ParamTypeML.Guid, null) //PaymentTerms

                    }));

                    // Select matched at least one row, so index 0 exists. Its InventoryUnitID
                    // becomes the quantity unit of the single detail line.
                    Guid inventoryUnitID = LANRERIAConvert.ToGuid(dsMiscRow[0]["InventoryUnitID"]);
                    // A one-line invoice detail: serial 1, quantity, base quantity and rates of 1,
                    // Amount 0. The base amount and net amount are ToBaseCurrency(row.Amount,
                    // ConversionRate), so with a rate of 1 they equal row.Amount. row.ID is sent
                    // as both the line and the document key.
                    Queries.Add(new SetDataInfo(DatabaseType.MerpDB, FCADBQueries.LANRERIASetQuerySubType.SaveEtInvoiceDetail, new QueryParamML[]{
                        new QueryParamML(ParamTypeML.Guid, row.ID),
                        new QueryParamML(ParamTypeML.Guid, row.ID),
                        new QueryParamML(ParamTypeML.Guid, row.Division.id),
                        new QueryParamML(ParamTypeML.Guid, row.Branch.id),
                        new QueryParamML(ParamTypeML.Int, 1),//srno
                        new QueryParamML(ParamTypeML.Guid, ItemIDs),//ItemID
                        new QueryParamML(ParamTypeML.Guid, null),//ModalId
                        new QueryParamML(ParamTypeML.Guid, null),//WareHouseUntiId
                        new QueryParamML(ParamTypeML.Double, 1),//BaseQty
                        new QueryParamML(ParamTypeML.Double, 1),//Qty
                        new QueryParamML(ParamTypeML.Double, 1),//Rate
                        new QueryParamML(ParamTypeML.Double, 1),//fcrate
                        new QueryParamML(ParamTypeML.Double, 0),//Amount
                        new QueryParamML(ParamTypeML.Double, LANRERIAIntUtility.LANRERIAConvert.ToBaseCurrency(row.Amount, ConversionRate)),//BaseAmount
                        new QueryParamML(ParamTypeML.Guid, null),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Guid, null),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Guid, null),
                        new QueryParamML(ParamTypeML.Guid, null),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Guid,inventoryUnitID),//QtyUnitID
                        new QueryParamML(ParamTypeML.Int, 1),//QtyConversionNum
                        new QueryParamML(ParamTypeML.Int,currentForm.GetHashCode()),//LinkType
                        new QueryParamML(ParamTypeML.Double, 0),//LinkTypeIndex,
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, LANRERIAIntUtility.LANRERIAConvert.ToBaseCurrency(row.Amount, ConversionRate)),//netamt
                        new QueryParamML(ParamTypeML.Double, 0),//basenetamt
                        new QueryParamML(ParamTypeML.Double, 0),//taxRate
                        new QueryParamML(ParamTypeML.Double, 0),//AddTaxrate1
                        new QueryParamML(ParamTypeML.Double, 0),//addtaxrate2
                        new QueryParamML(ParamTypeML.Double, 0),//addtaxrate3
                        new QueryParamML(ParamTypeML.String, null),//Remark
                        new QueryParamML(ParamTypeML.Guid, null),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Guid, null),
                        new QueryParamML(ParamTypeML.Guid, null),
                        new QueryParamML(ParamTypeML.Guid, null),
                        new QueryParamML(ParamTypeML.Guid, null),
                        new QueryParamML(ParamTypeML.Guid, null),
                        new QueryParamML(ParamTypeML.Guid, null),
                        new QueryParamML(ParamTypeML.String, null),
                        new QueryParamML(ParamTypeML.Guid, null),
                        new QueryParamML(ParamTypeML.Guid, null),
                        new QueryParamML(ParamTypeML.String, string.Empty),
                        new QueryParamML(ParamTypeML.Guid, string.Empty),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Guid, null)}));

                    // Detail extension for the same line. It carries the row's project, work order
                    // and site, the resolved item, and the row's branch and division in the slots
                    // labelled BranchTransferID and DestinationDivisionID. It is otherwise blank,
                    // and it is keyed by row.ID both as a GUID and as a string.
                    Queries.Add(new SetDataInfo(DatabaseType.MerpDB, FCADBQueries.LANRERIASetQuerySubType.SaveEtDocumentDetailExtin, new QueryParamML[]{
                        new QueryParamML(ParamTypeML.Guid, row.ID),//gUID
                        new QueryParamML(ParamTypeML.String, row.ID),//DocID
                        new QueryParamML(ParamTypeML.String, string.Empty),
                        new QueryParamML(ParamTypeML.String, string.Empty),
                        new QueryParamML(ParamTypeML.String, string.Empty),
                        new QueryParamML(ParamTypeML.String, string.Empty),
                        new QueryParamML(ParamTypeML.String, string.Empty),
                        new QueryParamML(ParamTypeML.String, string.Empty),
                        new QueryParamML(ParamTypeML.String, string.Empty),
                        new QueryParamML(ParamTypeML.String, string.Empty),
                        new QueryParamML(ParamTypeML.String, string.Empty),
                        new QueryParamML(ParamTypeML.String, string.Empty),
                        new QueryParamML(ParamTypeML.String, string.Empty),
                        new QueryParamML(ParamTypeML.String, string.Empty),
                        new QueryParamML(ParamTypeML.String, string.Empty),
                        new QueryParamML(ParamTypeML.String, string.Empty),
                        new QueryParamML(ParamTypeML.String, string.Empty),
                        new QueryParamML(ParamTypeML.String, string.Empty),
                        new QueryParamML(ParamTypeML.String, string.Empty),
                        new QueryParamML(ParamTypeML.String, string.Empty),
                        new QueryParamML(ParamTypeML.String, string.Empty),
                        new QueryParamML(ParamTypeML.String, string.Empty),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Guid,row.Project.id),//ProjectID
                        new QueryParamML(ParamTypeML.Guid,row.WorkOrder.id),//ProjectWorkOrderID
                        new QueryParamML(ParamTypeML.Guid,row.Site.id),//ProjectSiteID
                        new QueryParamML(ParamTypeML.Guid, ItemIDs),
                        new QueryParamML(ParamTypeML.Guid, null),
                        new QueryParamML(ParamTypeML.Guid, null),
                        new QueryParamML(ParamTypeML.Guid, null),
                        new QueryParamML(ParamTypeML.Guid, null),
                        new QueryParamML(ParamTypeML.Guid, null),
                        new QueryParamML(ParamTypeML.Guid, null),
                        new QueryParamML(ParamTypeML.Int,currentForm.GetHashCode()),//LinkType
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Guid,row.Branch.id),//BranchTransferID
                        new QueryParamML(ParamTypeML.Guid,row.Division.id),//DestinationDivisionID
                        new QueryParamML(ParamTypeML.String, null),//HeaderDocID
                        new QueryParamML(ParamTypeML.Guid, null),//ItemBatchID
                        new QueryParamML(ParamTypeML.Guid, null),//WarehouseBinID
                        new QueryParamML(ParamTypeML.String, null),//SerialNoID
                        new QueryParamML(ParamTypeML.Double,0),
                        new QueryParamML(ParamTypeML.Double,0),
                        new QueryParamML(ParamTypeML.Double,0),
                        new QueryParamML(ParamTypeML.Double,0),
                        new QueryParamML(ParamTypeML.Double,0),
                        new QueryParamML(ParamTypeML.Double,0),
                        new QueryParamML(ParamTypeML.Double,0),
                        new QueryParamML(ParamTypeML.Double,0),
                        new QueryParamML(ParamTypeML.Guid, null),
                        new QueryParamML(ParamTypeML.String, null),
                        new QueryParamML(ParamTypeML.Guid, null),
                        new QueryParamML(ParamTypeML.Guid, null),
                        new QueryParamML(ParamTypeML.String, string.Empty),
                        new QueryParamML(ParamTypeML.Double,0),
                        new QueryParamML(ParamTypeML.Double,0),
                        new QueryParamML(ParamTypeML.Double,0),
                        new QueryParamML(ParamTypeML.Double,0),
                        new QueryParamML(ParamTypeML.Double,0),
                        new QueryParamML(ParamTypeML.Double,0),
                        new QueryParamML(ParamTypeML.Double,0),
                        new QueryParamML(ParamTypeML.Double,0),
                        new QueryParamML(ParamTypeML.Double,0),
                        new QueryParamML(ParamTypeML.Double,0),
                        new QueryParamML(ParamTypeML.Double,0),
                        new QueryParamML(ParamTypeML.Double,0),
                        new QueryParamML(ParamTypeML.Double,0),
                        new QueryParamML(ParamTypeML.Double,0),
                        new QueryParamML(ParamTypeML.Double,0),
                        new QueryParamML(ParamTypeML.Double,0),
                        new QueryParamML(ParamTypeML.Double,0),
                        new QueryParamML(ParamTypeML.Double,0),
                        new QueryParamML(ParamTypeML.Guid, string.Empty),
                        new QueryParamML(ParamTypeML.Guid, string.Empty),
                        new QueryParamML(ParamTypeML.Double,0),
                        new QueryParamML(ParamTypeML.Double,0),
                        new QueryParamML(ParamTypeML.Double,0),
                        new QueryParamML(ParamTypeML.Double,0),
                        new QueryParamML(ParamTypeML.Double,0),
                        new QueryParamML(ParamTypeML.Double,0),
                        new QueryParamML(ParamTypeML.Guid, null),
                        new QueryParamML(ParamTypeML.Double,0),
                        new QueryParamML(ParamTypeML.Double,0),
                        new QueryParamML(ParamTypeML.Double,0),
                        new QueryParamML(ParamTypeML.DateTime, null),
                        new QueryParamML(ParamTypeML.DateTime, null),
                        new QueryParamML(ParamTypeML.Int,0),
                        new QueryParamML(ParamTypeML.Guid, null),
                        new QueryParamML(ParamTypeML.Guid, null),
                        new QueryParamML(ParamTypeML.Double,0),
                        new QueryParamML(ParamTypeML.Double,0),
                        new QueryParamML(ParamTypeML.Double,0),
                        new QueryParamML(ParamTypeML.String,string.Empty),
                        new QueryParamML(ParamTypeML.Double,0),
                        new QueryParamML(ParamTypeML.Double,0),
                        new QueryParamML(ParamTypeML.Guid,Guid.Empty),
                        new QueryParamML(ParamTypeML.Double,0),
                        new QueryParamML(ParamTypeML.Double,0),
                        new QueryParamML(ParamTypeML.Double,0),
                        new QueryParamML(ParamTypeML.Double,0),
                        new QueryParamML(ParamTypeML.Double,0),
                        new QueryParamML(ParamTypeML.Double,0),
                        new QueryParamML(ParamTypeML.Double,0),
                        new QueryParamML(ParamTypeML.Double,0),
                        new QueryParamML(ParamTypeML.Double,0),
                        new QueryParamML(ParamTypeML.Double,0),
                        new QueryParamML(ParamTypeML.Guid, null)
                    }));
                }

                // The full query list, with the deletes first and then four inserts per row, is
                // passed to the posting step together with the header. Its result replaces the
                // placeholder ret.
                ret = LANRERIAWebFinancialPosting.SaveFinancialPosting_OpeningUnpaidBill(apiData, info, Queries);
                // A failed posting stops the save before SetData. A caller asking only for the
                // posting result also gets it back here, without any execution or ReturnWithQuery
                // wrapping.
                if (ret.ReturnCode != LANRERIAServiceError.FWOK || GetFinancePosting == true) return ret;
                // Only here are the queued deletes and inserts sent to the database, all in one
                // SetData call and in list order.
                return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(apiData, Queries));

            }
            catch (Exception ex)
            {
                // Catches failures inside the try block, such as a null Detail list or a null
                // nested id object. Only the exception message is returned, as FWError.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.FWError, ex.Message));
            }
        }
    }
}
