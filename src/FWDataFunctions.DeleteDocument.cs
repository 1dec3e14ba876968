/*
 * Deletes one record, chosen by a menu type and an ID, by queuing ordered delete and update steps
 * and then running them as at most two SetData batches: first the master database, then the user
 * database. After the null and None checks, a transaction-existence check can refuse the delete
 * before anything is queued. A switch on the resolved table name decides which steps are queued,
 * and its default case switches on the menu type instead; a few types first run lookups that can
 * refuse the delete. When both batches succeed, a new/edit/delete log entry is written and an
 * empty success result is returned.
 */
using System;
using System.Collections.Generic;
using System.Data;
using FCAIntUtility; using LANRERIAIntUtility;

namespace SyreZa
{
    internal static partial class FWDataFunctions
    {
        /// <summary>
        /// On success the result has ReturnCode None and an empty message. Every refusal or failure
        /// comes back as an Err result with a message, except an exception thrown before the try
        /// block. selectedId is the key for nearly every queued step. apiData is passed to every
        /// lookup and batch, and also supplies user_id and company_id for some types. vdate and
        /// branch_id are used only for the log entry written at the end.
        /// </summary>
        internal static LANRERIAServiceRetObject Delete_Document(APIExtendedData apiData, LANRERIAMenuMaster MasterType, string selectedId, string vdate, string branch_id)
{
    // None is refused before any lookup, so table-name resolution never sees it.
    if (MasterType == LANRERIAMenuMaster.None)
        return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: MasterType");

    // Only null is refused. An empty or whitespace ID passes and is used as the key for every
    // step.
    if (selectedId == null)
        return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: ID");

    // This placeholder is replaced only when a batch runs. The success path returns a fresh
    // object, so its text never reaches the caller on success.
    LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.Err, "Error");

    // The table name selects the outer case below. Any name not listed falls to the default case,
    // which dispatches on MasterType instead.
    string tableName = LANRERIAQueryUtility.GetTableName(MasterType);
    // strError is one shared out variable. Because it is passed as an out argument, each call that
    // receives it must assign it, so the value seen after a call is always the one from that call.
    // It is read in only two places: after the fixed-deposit reference lookup, and when the first
    // carton lookup finds nothing.
    string strError = string.Empty;

    // GetTableName and the two input checks run before this try. An exception from the table-name
    // lookup therefore reaches the caller directly. From here on, any exception becomes an Err
    // result in the catch block, including one thrown while steps are still being queued.
    try
    {
        string masterDBName = apiData.db_name;
        // Apostrophes are stripped from the ID before it is used in any query here, including the
        // inline SQL built further down. For example "A1'B2" becomes "A1B2". An ID of only
        // apostrophes becomes empty and is not refused.
        selectedId = selectedId.Replace("'", "");
        // Holds the master-DB steps in execution order. The common-table cleanup queued below is
        // added for every request that passes the transaction check, so this list is never empty
        // at the batch stage. The master batch therefore always runs, even for types whose own
        // steps all go to the user DB.
        List<SetDataInfo> setData_ArrList = new List<SetDataInfo>();
        // Holds the user-DB steps. Only the default branch fills it, and only for
        // EmployeeRegionTermination, UserMaster, UserProfile, ChangePassword, UserGroupMaster,
        // CompanyMaster, the two scheduler types, LockPeriod, ServerConfig and GenricContactName.
        // For every other type it stays empty and the second batch is skipped.
        List<SetDataInfo> UserDBsetData_ArrList = new List<SetDataInfo>();

        // The menu property is read once, and only its UICategory is used, to pick which
        // common-table cleanup opens the master batch. The switch below does not depend on it.
        LANRERIADocumentProperty menuItemProperty = LANRERIAWebServiceStaticData.GetMenuItemProperty(MasterType);
        // This check runs before any delete step is queued. A referenced record is refused with
        // "Transaction Exist" and nothing is changed. strError is filled by the check but is not
        // read here.
        if (IsTransactionExist(apiData, MasterType, selectedId, out strError))
        {
            // This refusal text has no trailing period. The text mapped from a database REFERENCE
            // error after the batch is "Transaction Exist." with a period, so a caller that
            // compares messages sees both forms.
            return new LANRERIAServiceRetObject(LANRERIAServiceError.Err, "Transaction Exist");
        }
        // Every delete first queues one common-table cleanup. Masters saved with the SaveOnMaster
        // UI categories use the master variant. Every other category, including documents, uses
        // the transaction variant.
        if (menuItemProperty.UICategory == FCAUICategory.SaveOnMasterUnsecured || menuItemProperty.UICategory == FCAUICategory.SaveOnMasterSecured)
        {
            // Example: a master saved under SaveOnMasterSecured gets DeleteCommonTablesForMaster
            // as the first master-batch step, with selectedId as its single Text parameter, and
            // every step chosen by the switch follows it.
            setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteCommonTablesForMaster, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
        }
        else
        {
            // Many document cases below also queue DeleteCommonTables with the same ID. Such a
            // document runs both this transaction cleanup and that step, with this one first,
            // because it is added before the switch.
            setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteCommonTablesForTransaction, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
        }
        // Steps are only queued in this switch; nothing is executed until both lists are complete.
        // A MasterType that matches no case queues only the common cleanup from above.
        switch (tableName)
        {
            // A business partner loses its three branch-wise mappings, its attribute rows,
            // extension data and item-party links before the partner row itself. The detail
            // attachments keyed by the same ID are removed last.
            case "MstBusinessPartner":
                // The three branch-wise mapping deletes use one subtype and differ only in the
                // mapping-type code in the second, Int parameter. Each is a separate queued step,
                // so all three run, in this order, before any of the partner's own rows are
                // touched.
                setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteAllDepenentMappingsBasedOnTypeAndMasterID, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId },
                    new QueryParamML { paramType = ParamTypeML.Int, param1 = FCAMappingType.BranchWiseDocSequenceSetup.GetHashCode() }}));
                setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteAllDepenentMappingsBasedOnTypeAndMasterID, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId },
                    new QueryParamML { paramType = ParamTypeML.Int, param1 = FCAMappingType.BranchWiseAlerts.GetHashCode() }}));
                setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteAllDepenentMappingsBasedOnTypeAndMasterID, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId },
                    new QueryParamML { paramType = ParamTypeML.Int, param1 = FCAMappingType.BranchWiseDocCustomization.GetHashCode() }}));
                // Ledger and item attribute rows keyed by the partner ID are both cleared here.
                // The same pair of steps recurs in many cases below, always placed before the
                // record's own primary or master row.
                setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteMstLedgerAttributeMaster, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteMstItemAttributeMaster, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteMstBusinessPartnerExtin, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                // Item-party links are removed here by party ID. The item case in the default
                // branch removes the same kind of link by item ID with
                // DeleteItemPartyMappingBasedOnItemID, so a link is cleared from whichever side is
                // deleted.
                setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteItemPartyMappingBasedOnPartyID, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteMstBusinessPartner, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteDetailAttachmentByDocID, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                break;
            // Order documents queue, in this order: optional sales-order processing, ledger and
            // item attributes, secondary rows, amendments, the primary row and, for some sales
            // orders, the linked production-order steps. No DeleteCommonTables step is queued for
            // the order ID itself, only the common cleanup added before the switch.
            case "EtOrderFile":
                // Sales-order processing rows exist only for these two order types, so other order
                // types skip this step.
                if (MasterType == LANRERIAMenuMaster.SalesOrderVoyager || MasterType == LANRERIAMenuMaster.SalesOrderNavigator)
                {
                    // The processing delete takes only the order ID and is queued ahead of the
                    // attribute and order rows. Example: SalesOrderSailor skips this step, but it
                    // can still reach the production-order steps below, because that later
                    // condition lists three types, not two.
                    setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB,
                       FCADBQueries.LANRERIASetQuerySubType.DeleteSalesOrderProcessing, new QueryParamML[] {
                            new QueryParamML{ paramType = ParamTypeML.Text, param1 = selectedId }}));
                }
                // Attribute rows of the order are cleared before its secondary and primary rows,
                // following the children-first order.
                setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteMstLedgerAttributeMaster, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteMstItemAttributeMaster, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                // The secondary and primary order deletes also receive the MasterType code. This
                // lets one table hold several order types keyed by that code.
                setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteEtOrderSecondary, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId }, new QueryParamML { paramType = ParamTypeML.Int, param1 = MasterType.GetHashCode() } }));
                // Amendment rows are removed between the secondary and primary deletes. They take
                // the order ID alone, with no type code, so all amendments for that ID go
                // regardless of the order type.
                setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteOrderAmendment, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                // The primary delete is queued after every other step for this order ID, so the
                // header is removed only after its secondary and amendment rows in the same batch.
                setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteEtOrderPrimary, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId }, new QueryParamML { paramType = ParamTypeML.Int, param1 = MasterType.GetHashCode() } }));
                // Because of the && operator, the document setup is read only for the three
                // sales-order types. Only when AutoGenerateProductionOrder is Yes are the
                // production-order steps added.
                if ((MasterType == LANRERIAMenuMaster.SalesOrderVoyager || MasterType == LANRERIAMenuMaster.SalesOrderNavigator || MasterType == LANRERIAMenuMaster.SalesOrderSailor) && LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, MasterType, out strError).AutoGenerateProductionOrder == LANRERIAYesNo.Yes)
                {
                    // The four production-order steps below are keyed by the production order
                    // linked to this sales order, not by selectedId.
                    Guid id = LANRERIAConvert.ToGuid(GetProductionOrderID(apiData, selectedId, out strError));
                    // The Guid from the conversion is placed in param1 of a Text parameter, the
                    // same shape the other steps use for selectedId. The production order's common
                    // tables are cleared first, mirroring the direct ProductionOrder case in the
                    // default branch.
                    setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteCommonTables, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = id } }));
                    // Item attribute rows of the production order are removed next, keyed by the
                    // same Guid and not by the sales order ID.
                    setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB,
                        FCADBQueries.LANRERIASetQuerySubType.DeleteMstItemAttributeMaster, new QueryParamML[] {
                            new QueryParamML{ paramType = ParamTypeML.Text, param1 = id }}));
                    // The planning detail and header deletes are scoped to the ProductionOrder
                    // type code, with the detail row first.
                    setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB,
                        FCADBQueries.LANRERIASetQuerySubType.DeleteOrderTransferToPlanningDetail, new QueryParamML[] {
                            new QueryParamML{ paramType = ParamTypeML.Text, param1 = id }, new QueryParamML { paramType = ParamTypeML.Int, param1 = LANRERIAMenuMaster.ProductionOrder.GetHashCode() } }));
                    // The planning header delete follows the detail delete. Both send the
                    // ProductionOrder code as Int rather than the sales order's MasterType,
                    // because the rows belong to the production order.
                    setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB,
                        FCADBQueries.LANRERIASetQuerySubType.DeleteOrderTransferToPlanning, new QueryParamML[] {
                            new QueryParamML{ paramType = ParamTypeML.Text, param1 = id }, new QueryParamML { paramType = ParamTypeML.Int, param1 = LANRERIAMenuMaster.ProductionOrder.GetHashCode() } }));
                }
                // Every production-order step is queued after the sales order's primary delete. In
                // the batch, the sales order rows are therefore removed before the linked
                // production order's rows.
                break;
            // Requisitions clear the common tables, then the secondary rows, then the primary row.
            case "EtRequisition":
                // No type code is passed to any requisition step, so every menu type whose table
                // name is EtRequisition queues the same three deletes for the given ID.
                setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteCommonTables, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteEtRequisitionSecondary, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteEtRequisitionPrimary, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                break;
            // Branches and warehouses share this table. Both queue a user-right delete, the
            // type-specific mappings, the tax-code and item-GL mappings and both attribute
            // deletes, then finally the row itself. The subtype of that final step depends on the
            // type.
            case "MstBranchWarehouse":
                // This subtype is chosen inside the Branch and Warehouse cases and is used as the
                // final step for this table.
                FCADBQueries.LANRERIASetQuerySubType _deleteBranchWarehouseMaster = FCADBQueries.LANRERIASetQuerySubType.None;
                // User-right mappings are removed for the current user_id together with the
                // MasterType code.
                setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteMapUserRight, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId }, new QueryParamML { paramType = ParamTypeML.Text, param1 = apiData.user_id }, new QueryParamML { paramType = ParamTypeML.Int, param1 = MasterType.GetHashCode() } }));
                // Branch removes its BranchWiseHR mappings. Warehouse removes BranchWiseStock and
                // then BranchWiseTransPrefixSuffix mappings. Each case also sets the subtype used
                // for the final row delete at the end of this table's case.
                switch (MasterType)
                {
                    case LANRERIAMenuMaster.Branch:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteAllDepenentMappingsBasedOnTypeAndMasterID, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId },
                            new QueryParamML { paramType = ParamTypeML.Int, param1 = FCAMappingType.BranchWiseHR.GetHashCode() }}));
                        // For a branch, the final step queued at the end of this case becomes
                        // DeleteMstBranchWarehouse.
                        _deleteBranchWarehouseMaster = FCADBQueries.LANRERIASetQuerySubType.DeleteMstBranchWarehouse;
                        break;
                    case LANRERIAMenuMaster.Warehouse:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteAllDepenentMappingsBasedOnTypeAndMasterID, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId },
                            new QueryParamML { paramType = ParamTypeML.Int, param1 = FCAMappingType.BranchWiseStock.GetHashCode() }}));
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteAllDepenentMappingsBasedOnTypeAndMasterID, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId },
                            new QueryParamML { paramType = ParamTypeML.Int, param1 = FCAMappingType.BranchWiseTransPrefixSuffix.GetHashCode() }}));
                        // For a warehouse, the final step becomes DeleteMstWarehouse instead, so
                        // the two types delete their master row through different subtypes.
                        _deleteBranchWarehouseMaster = FCADBQueries.LANRERIASetQuerySubType.DeleteMstWarehouse;
                        break;
                }
                // The second parameter is typed None with an empty value; it is passed exactly as
                // the query expects.
                setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteMapTaxCodeItemBranchMapMasterWise, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId }, new QueryParamML { paramType = ParamTypeML.None, param1 = string.Empty } }));
                // The item-GL mapping delete takes the same pair of parameters as the tax-code
                // mapping delete before it: the ID as Text and an empty parameter typed None.
                setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteMapItemGLMapMasterWiseMapping, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId }, new QueryParamML { paramType = ParamTypeML.None, param1 = string.Empty } }));
                // The attribute deletes sit after all mappings and before the final row delete.
                // This is why the subtype chosen earlier is used only at the very end of the case.
                setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteMstLedgerAttributeMaster, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteMstItemAttributeMaster, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                // The branch or warehouse row is deleted last, after all of its mappings and
                // attribute rows.
                setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, _deleteBranchWarehouseMaster, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                break;
            // Bill documents queue attributes, secondary rows, the primary row and, for one type,
            // an asset update. No DeleteCommonTables step is queued in this case; only the common
            // cleanup added before the switch covers those tables.
            case "EtBillFile":
                // Both attribute deletes are queued before any invoice row, following the
                // children-first order used throughout.
                setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteMstLedgerAttributeMaster, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteMstItemAttributeMaster, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                // The secondary delete is scoped by the MasterType code as well as the ID, while
                // the primary delete that follows takes the ID alone. With a code of 12, for
                // example, the second parameter carries 12.
                setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteEtInvoiceSecondary, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId }, new QueryParamML { paramType = ParamTypeML.Int, param1 = MasterType.GetHashCode() } }));
                setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteEtInvoicePrimary, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                // Only an import-invoice goods inward updates an asset depreciation status after
                // its invoice rows are deleted.
                if (MasterType == LANRERIAMenuMaster.GoodsInwardUsingImportInvoice)
                {
                    // The asset update takes the same two parameters as the secondary delete, the
                    // ID and the MasterType code. It runs after both invoice deletes in the same
                    // batch, so it happens only if those deletes have not already failed the
                    // batch.
                    setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.UpdateStatusInAssetDepericiation, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId }, new QueryParamML { paramType = ParamTypeML.Int, param1 = MasterType.GetHashCode() } }));
                }
                break;
            // Material receipt and issue documents clear common tables, then secondary and primary
            // rows scoped by the MasterType code, and finally dismantling rows keyed by the same
            // ID.
            case "EtMaterialReceiptIssue":
                setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteCommonTables, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteEtMaterialRecIssueSecondary, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId }, new QueryParamML { paramType = ParamTypeML.Int, param1 = MasterType.GetHashCode() } }));
                setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteEtMaterialRecIssuePrimary, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId }, new QueryParamML { paramType = ParamTypeML.Int, param1 = MasterType.GetHashCode() } }));
                // The dismantling delete is queued last and takes no type code, so it matches by
                // ID alone for every type that maps to this table.
                setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteJwlEtDismantling, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                break;
            // Cash and bank vouchers follow the common, secondary, primary order. Both voucher
            // deletes receive the MasterType code as Int, so one pair of subtypes serves every
            // type that maps to this table.
            case "EtCBVoucherMaster":
                setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteCommonTables, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteEtCashBankVoucherSecondary, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId }, new QueryParamML { paramType = ParamTypeML.Int, param1 = MasterType.GetHashCode() } }));
                setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteEtCashBankVoucherPrimary, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId }, new QueryParamML { paramType = ParamTypeML.Int, param1 = MasterType.GetHashCode() } }));
                break;
            // Journal vouchers choose between two step sets based on MasterType. The default
            // branch also has an InterBranchJournalVoucher case; which of the two runs depends on
            // the table name GetTableName returns for that type.
            case "EtJournalVoucher":
                // Inter-branch journals use the ForBranch variants and do not queue
                // DeleteCommonTables in this branch.
                if (MasterType == LANRERIAMenuMaster.InterBranchJournalVoucher)
                {
                    // Both ForBranch deletes receive the ID and the MasterType code as Int,
                    // secondary first and primary second, matching the order of the ordinary
                    // journal steps.
                    setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteEtJournalVoucherSecondaryForBranch, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId }, new QueryParamML { paramType = ParamTypeML.Int, param1 = MasterType.GetHashCode() }
                    }));
                    setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteEtJournalVoucherPrimaryForBranch, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId }, new QueryParamML { paramType = ParamTypeML.Int, param1 = MasterType.GetHashCode() }
                    }));
                }
                else
                {
                    // Ordinary journals clear common tables first, then secondary and primary
                    // rows, and both of those receive the MasterType code as Int.
                    setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteCommonTables, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId }
                    }));
                    setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteEtJournalVoucherSecondary, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId }, new QueryParamML { paramType = ParamTypeML.Int, param1 = MasterType.GetHashCode() }
                    }));
                    setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteEtJournalVoucherPrimary, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId }, new QueryParamML { paramType = ParamTypeML.Int, param1 = MasterType.GetHashCode() }
                    }));
                }
                break;
            // Gate entries clear common tables, secondary rows and the primary row, all keyed by
            // the ID alone with no type code.
            case "EtGateEntry":
                setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteCommonTables, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteEtGateEntrySecondary, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteEtGateEntryPrimary, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                break;
            // Deliveries pass the MasterType code as Int to the secondary and primary deletes. The
            // DeliveryChallan case in the default branch queues these same three steps with the
            // same parameter shapes.
            case "EtDelivery":
                setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteCommonTables, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteEtDeliverySecondary, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId }, new QueryParamML { paramType = ParamTypeML.Int, param1 = MasterType.GetHashCode() } }));
                setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteEtDeliveryPrimary, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId }, new QueryParamML { paramType = ParamTypeML.Int, param1 = MasterType.GetHashCode() } }));
                break;
            // Types stored in MstCommon always lose their MstCommon row. The branches below add at
            // most one further step, and any type not listed queues only that row delete after the
            // common cleanup.
            case "MstCommon":
                // The MstCommon row is deleted first. The type-specific mapping cleanup for that
                // record follows it.
                setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteMstCommon, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                // Each listed type removes one mapping type, keyed by the record ID with the
                // mapping code sent as Int. For GST the code is GSTTaxCode.
                if (MasterType == LANRERIAMenuMaster.GST)
                {
                    setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteAllDepenentMappingsBasedOnTypeAndMasterID, new QueryParamML[]
                   {
                        new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId },
                        new QueryParamML { paramType = ParamTypeML.Int, param1 = FCAMappingType.GSTTaxCode.GetHashCode() }
                   }));
                }
                else if (MasterType == LANRERIAMenuMaster.IncomeTypeForMonthlyPay)
                {
                    // A Function parameter is appended to the query as extra filter text. It
                    // renders as " And ItemID is null And Type in (x,y)", where x and y are the
                    // integer codes of the two GL mapping types.
                    setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteDynamicQuery,
                        new QueryParamML[]{new QueryParamML() { paramType = ParamTypeML.Text, param1 = selectedId },
                        new QueryParamML() { paramType = ParamTypeML.Function, param1 = " And ItemID is null And Type in (" + FCAGLMappingTypes.SalaryConfiguration.GetHashCode() +
                     "," + FCAGLMappingTypes.EarnigsAllowances.GetHashCode() + ")" }}));
                }
                else if (MasterType == LANRERIAMenuMaster.LedgerAttributeMaster)
                {
                    // Ledger attribute masters remove their CustomerTypeDefault mappings. The next
                    // branches use the same two-parameter shape with CommissionSetup,
                    // RateMasterAccrodition, IncentiveRealizationLevel and
                    // PosTenderWiseCommission.
                    setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteAllDepenentMappingsBasedOnTypeAndMasterID, new QueryParamML[]
                   {
                        new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId },
                        new QueryParamML { paramType = ParamTypeML.Int, param1 = FCAMappingType.CustomerTypeDefault.GetHashCode() }
                   }));
                }
                else if (MasterType == LANRERIAMenuMaster.AgencyCommissionSetup)
                {
                    setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteAllDepenentMappingsBasedOnTypeAndMasterID, new QueryParamML[]
                   {
                        new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId },
                        new QueryParamML { paramType = ParamTypeML.Int, param1 = FCAMappingType.CommissionSetup.GetHashCode() }
                   }));
                }
                else if (MasterType == LANRERIAMenuMaster.AccroditationMaster)
                {
                    setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteAllDepenentMappingsBasedOnTypeAndMasterID, new QueryParamML[]
                   {
                        new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId },
                        new QueryParamML { paramType = ParamTypeML.Int, param1 = FCAMappingType.RateMasterAccrodition.GetHashCode() }
                   }));
                }
                else if (MasterType == LANRERIAMenuMaster.POSTraderDailyReward)
                {
                    setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteAllDepenentMappingsBasedOnTypeAndMasterID, new QueryParamML[]
                   {
                        new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId },
                        new QueryParamML { paramType = ParamTypeML.Int, param1 = FCAMappingType.IncentiveRealizationLevel.GetHashCode() }
                   }));
                }
                else if (MasterType == LANRERIAMenuMaster.CommissionOnTenderOnOrderMapping)
                {
                    setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteAllDepenentMappingsBasedOnTypeAndMasterID, new QueryParamML[]
                   {
                        new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId },
                        new QueryParamML { paramType = ParamTypeML.Int, param1 = FCAMappingType.PosTenderWiseCommission.GetHashCode() }
                   }));
                }
                else if (MasterType == LANRERIAMenuMaster.ProductionLine)
                {
                    // ProductionLine is the only branch here that deletes a detail table instead
                    // of a mapping type. Its detail delete takes just the ID.
                    setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteMstProductionLineDetail, new QueryParamML[]
                   {
                        new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId }
                   }));
                }
                break;
            // This switch is reached only when the table name matched none of the cases above. A
            // type listed both here and above therefore runs only the step set chosen by its table
            // name.
            default:
                // For tables not handled above, the MasterType alone decides the steps.
                switch (MasterType)
                {
                    // The two FM types share one primary delete that takes only the ID; no type
                    // code scopes it.
                    case LANRERIAMenuMaster.FMDispatchInstruction:
                    case LANRERIAMenuMaster.FMJobAllocation:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteWDEtWDFMSPrimary, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    // Custom seals delete their secondary rows before the seal row, keeping the
                    // children-first order.
                    case LANRERIAMenuMaster.CustomSeal:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteEtCustomSealSecondary, new QueryParamML[]
                        {
                            new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId }
                        }));
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteEtCustomSeal, new QueryParamML[]
                        {
                            new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId }
                        }));
                        break;
                    // Marine insurance queues one delete keyed by the ID, after the common
                    // cleanup.
                    case LANRERIAMenuMaster.MarineInsurance:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteEtMarineInsurance, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    // Vehicle expenses delete their secondary rows before the expense row, each
                    // keyed by the ID alone.
                    case LANRERIAMenuMaster.VehicleExpense:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteEtVehicleExpenseSecondary, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteEtVehicleExpense, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    // OrderRecovery queues the same order steps as the EtOrderFile case, without
                    // sales-order processing or production-order steps, and adds
                    // DeleteCommonTables first.
                    case LANRERIAMenuMaster.OrderRecovery:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteCommonTables, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteMstLedgerAttributeMaster, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteMstItemAttributeMaster, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        // Here the MasterType code is passed as Text, while the EtOrderFile case
                        // passes the same code as Int.
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteEtOrderSecondary, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId }, new QueryParamML { paramType = ParamTypeML.Text, param1 = MasterType.GetHashCode() } }));
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteOrderAmendment, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteEtOrderPrimary, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId }, new QueryParamML { paramType = ParamTypeML.Text, param1 = MasterType.GetHashCode() } }));
                        break;
                    // Transporter bills run the common cleanup, then invoice secondary rows with
                    // the MasterType code sent as Text, then the transporter bill detail, and the
                    // invoice primary row last.
                    case LANRERIAMenuMaster.TransporterBill:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteCommonTables, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteEtInvoiceSecondary, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId }, new QueryParamML { paramType = ParamTypeML.Text, param1 = MasterType.GetHashCode() } }));
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteEtTransporterBillDetail, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteEtInvoicePrimary, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    // FPC purchases queue one delete keyed by the ID.
                    case LANRERIAMenuMaster.FPCPurchase:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteEtEtFPCPurchase, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    // Full and final settlements delete secondary rows with the MasterType code
                    // sent as Text, then the main row keyed by the ID alone.
                    case LANRERIAMenuMaster.FullAndFinalSettlement:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteFullAndFinalSecondary, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId }, new QueryParamML { paramType = ParamTypeML.Text, param1 = MasterType.GetHashCode() } }));
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteFullAndFinal, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    case LANRERIAMenuMaster.EmployeeRegionTermination:
                        // EmpID and ReleivingDate are read before the termination row is deleted,
                        // because the later steps depend on them. Only the first row is used. When
                        // no row is found, nothing is queued for this type.
                        DataSet setDealerCodeData_DataSet = GetMiscData("Select EmpID, ReleivingDate From PayEtEmpResignTermination Where ID = '" + selectedId + "'", apiData.db_name, out strError, true);
                        // The later steps need the employee ID and relieving date, so they are
                        // queued only inside this block. A termination ID with no matching row
                        // still goes on to run the master batch with the common cleanup and to
                        // write the log.
                        if (!LANRERIAValidateData.IsNotValidDataSet(setDealerCodeData_DataSet))
                        {
                            // empId, not selectedId, is the key for the release-date update, the
                            // leave delete and the user-DB update that follow. Those steps act on
                            // the employee, while the first step acts on the termination record.
                            string empId = LANRERIAConvert.ToString(setDealerCodeData_DataSet.Tables[0].Rows[0]["EmpID"]);
                            // The termination row delete is queued first in this block, ahead of
                            // the employee updates that depend on its former values read above.
                            setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteEmployeeRegionTermination,
                                new QueryParamML[]{new QueryParamML() { paramType = ParamTypeML.Text, param1 = selectedId }}));
                            // The employee's release date is set back to null once the termination
                            // is removed.
                            setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.UpdateReleaseDate,
                                new QueryParamML[]{new QueryParamML() { paramType = ParamTypeML.Text, param1 = empId},
                                new QueryParamML() { paramType = ParamTypeML.Date, param1 = null },
                                new QueryParamML() { paramType = ParamTypeML.None, param1 = string.Empty }}));
                            // Leave entries created for the term/release event are removed for
                            // that employee.
                            setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteLeaveOnExtraEvent,
                                new QueryParamML[]{new QueryParamML() { paramType = ParamTypeML.Text, param1 = empId },
                                new QueryParamML() { paramType = ParamTypeML.Int, param1 = LANRERIALeavePeriodType.Resign.GetHashCode() }}));
                            // The user account's valid-upto date is written in the user DB using
                            // the relieving date read above. It runs in the second batch.
                            UserDBsetData_ArrList.Add(new SetDataInfo(DatabaseType.UserDB, FCADBQueries.LANRERIASetQuerySubType.UpdateUserValidUpto, new QueryParamML[]
                           {
                                new QueryParamML{ paramType = ParamTypeML.Text, param1 = empId },
                                new QueryParamML{ paramType = ParamTypeML.DateTime, param1 = LANRERIAConvert.ToDateTime(setDealerCodeData_DataSet.Tables[0].Rows[0]["ReleivingDate"]) }
                           }));
                        }
                        break;
                    // The three challan types share one delete. The MasterType code, sent as Text,
                    // is the second parameter, so each type passes its own code with the ID.
                    case LANRERIAMenuMaster.ESIChallan:
                    case LANRERIAMenuMaster.PFChallan:
                    case LANRERIAMenuMaster.TDSChallan:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeletePayEtESI_PF_TDSChallan,
                            new QueryParamML[]{new QueryParamML() { paramType = ParamTypeML.Text, param1 = selectedId },
                            new QueryParamML() { paramType = ParamTypeML.Text, param1 = MasterType.GetHashCode() }}));
                        break;
                    // Perquisite claims pass the MasterType code as Text along with the ID to the
                    // primary delete. No secondary step is queued for this type.
                    case LANRERIAMenuMaster.PerquisiteClaim:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteEtPerquisiteClaimPrimary,
                            new QueryParamML[]{new QueryParamML() { paramType = ParamTypeML.Text, param1 = selectedId },
                            new QueryParamML() { paramType = ParamTypeML.Text, param1 = MasterType.GetHashCode() }}));
                        break;
                    // Budget requests clear common tables and then the primary row. No secondary
                    // step is queued.
                    case LANRERIAMenuMaster.ExpencesBudgetRequest:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteCommonTables, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteEtExpencesBudgetRequestPrimary, new QueryParamML[]
                        {
                            new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId }
                        }));
                        break;
                    // Employee evaluations queue one delete keyed by the ID.
                    case LANRERIAMenuMaster.EmployeeEvaluation:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteEmployeeEvaluation, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    // Receive and issue movements share the common, secondary, primary sequence.
                    // None of it is scoped by type, so both types run identical steps for the
                    // given ID.
                    case LANRERIAMenuMaster.ReceiveFixedAssetMovement:
                    case LANRERIAMenuMaster.IssueFixedAssetMovement:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteCommonTables, new QueryParamML[]
                        {
                            new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId }
                        }));
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteEtAssetSecondary, new QueryParamML[]
                        {
                            new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId }
                        }));
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteEtAssetPrimary, new QueryParamML[]
                        {
                            new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId }
                        }));
                        break;
                    // Asset issues use their own secondary and primary subtypes in the same
                    // common, secondary, primary order as the movement types above.
                    case LANRERIAMenuMaster.FixedAssetIssue:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteCommonTables, new QueryParamML[]
                        {
                            new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId }
                        }));
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteEtAssetIssueSecondary, new QueryParamML[]
                        {
                            new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId }
                        }));
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteEtAssetIssuePrimary, new QueryParamML[]
                        {
                            new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId }
                        }));
                        break;
                    // Vehicle document renewals clear common tables and then the renewal row.
                    case LANRERIAMenuMaster.VehicleDocumentRenewal:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteCommonTables, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteEtVehicleDocumentRenewal, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    // Gate passes, travel tickets, tours and tour claims all use one delete keyed
                    // only by the ID, so the same step runs for all four.
                    case LANRERIAMenuMaster.EmployeeGatePass:
                    case LANRERIAMenuMaster.EmployeeTravelTicket:
                    case LANRERIAMenuMaster.EmployeeTour:
                    case LANRERIAMenuMaster.EmployeeTourClaim:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteEmpGP_TT_Tour, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    // Loan detail rows are deleted before the loan row, keeping the children-first
                    // order.
                    case LANRERIAMenuMaster.EmployeeLoan:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeletePayEtLoanDetail, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeletePayEtLoan, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    // Leave adjustments queue one delete keyed by the ID.
                    case LANRERIAMenuMaster.LeaveAdjustment:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteLeaveAdjustment, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    // Candidate appointments clear common tables before the appointment row.
                    case LANRERIAMenuMaster.CandidateAppointment:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteCommonTables, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteCandidateAppointment, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    // Each recruitment type here queues one delete of its own, keyed by the ID.
                    case LANRERIAMenuMaster.RecruitEvaluation:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeletePayEtRecruitEvaluation, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    case LANRERIAMenuMaster.RecruitAction:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeletePayEtRecruitAction, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    case LANRERIAMenuMaster.RecruitCandidate:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteRecruitCandidate, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    case LANRERIAMenuMaster.RecruitVacancy:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeletePayEtRecruitVacancy, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    // Applications and sanctions share the leave secondary and primary deletes
                    // with no type code, so both types run the same two steps.
                    case LANRERIAMenuMaster.LeaveApplication:
                    case LANRERIAMenuMaster.LeaveSanction:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeletePayEtLeaveSecondary, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeletePayEtLeavePrimary, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    // Cash refunds delete secondary rows before the refund row.
                    case LANRERIAMenuMaster.CashRefund:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeletePOSEtCashRefundSecondary, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeletePOSEtCashRefund, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    case LANRERIAMenuMaster.CustomerFeedback:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeletePOSCustomerFeedback, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    // Prepaid cards remove two mapping types, with each code sent as Text rather
                    // than Int. Secondary rows with the MasterType code follow, and the card row
                    // comes last.
                    case LANRERIAMenuMaster.GVPrepaidCard:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteAllDepenentMappingsBasedOnTypeAndMasterID, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId },
                            new QueryParamML { paramType = ParamTypeML.Text, param1 = FCAMappingType.GVPrepaidCardAllocation.GetHashCode() }}));
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteAllDepenentMappingsBasedOnTypeAndMasterID, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId },
                            new QueryParamML { paramType = ParamTypeML.Text, param1 = FCAMappingType.POSGVPrepaidCardSecondary.GetHashCode() }}));
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeletePOSGVPrepaidCardSecondary, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId }, new QueryParamML { paramType = ParamTypeML.Text, param1 = MasterType.GetHashCode() } }));
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeletePOSGVPrepaidCard, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    // Encashment uses the same secondary and card deletes as the prepaid card
                    // case. It removes its own two mapping types first and passes its own
                    // MasterType code to the secondary delete.
                    case LANRERIAMenuMaster.GVPrepaidEncash:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteAllDepenentMappingsBasedOnTypeAndMasterID, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId },
                            new QueryParamML { paramType = ParamTypeML.Text, param1 = FCAMappingType.GVPrepaidCardEncashment.GetHashCode() }}));
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteAllDepenentMappingsBasedOnTypeAndMasterID, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId },
                            new QueryParamML { paramType = ParamTypeML.Text, param1 = FCAMappingType.POSGVPrepaidEncashSecondary.GetHashCode() }}));
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeletePOSGVPrepaidCardSecondary, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId }, new QueryParamML { paramType = ParamTypeML.Text, param1 = MasterType.GetHashCode() } }));
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeletePOSGVPrepaidCard, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    // Tender handovers queue one delete keyed by the ID.
                    case LANRERIAMenuMaster.TenderHandover:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeletePOSPOSEtTenderHandover, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    // Alteration deliveries delete secondary rows before the delivery row. The
                    // Alteration case below does the same with its detail and header subtypes.
                    case LANRERIAMenuMaster.AlterationDelivery:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeletePOSEtAlterationDeliverySecondary, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeletePOSEtAlterationDelivery, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    case LANRERIAMenuMaster.Alteration:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeletePOSEtAlterationDetail, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeletePOSEtAlteration, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    // Execution orders delete BOM detail and then serial-number detail before the
                    // order row. RepairSalesExecutionOrder queues exactly the same three steps.
                    case LANRERIAMenuMaster.ExecutionOrder:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteMobPrdEtExecutionOrderBOMDetail, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteMobPrdEtExecutionOrderSerialNoDetail, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteMobPrdEtExecutionOrder, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    case LANRERIAMenuMaster.RepairSalesExecutionOrder:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteMobPrdEtExecutionOrderBOMDetail, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteMobPrdEtExecutionOrderSerialNoDetail, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteMobPrdEtExecutionOrder, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    // All four counter types share one delete. The MasterType code, sent as Text,
                    // is its second parameter.
                    case LANRERIAMenuMaster.CounterStart:
                    case LANRERIAMenuMaster.CounterEnd:
                    case LANRERIAMenuMaster.CounterHandover:
                    case LANRERIAMenuMaster.CounterHandoverReceipt:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeletePOSEtCounterStartEnd, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId }, new QueryParamML { paramType = ParamTypeML.Text, param1 = MasterType.GetHashCode() } }));
                        break;
                    // Single-step masters like this one depend on the common cleanup queued before
                    // the switch for any other shared rows.
                    case LANRERIAMenuMaster.EPGCLicenseMaster:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteMstEPGCLicenseMaster, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    case LANRERIAMenuMaster.ROSCTLLicenseMaster:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteMstROSCTLLicenseMaster, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    case LANRERIAMenuMaster.TradingPromotion:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteMstTradingPromtionDetail, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteMstTradingPromtion, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    // The restricted-division delete is keyed by the configuration ID.
                    case LANRERIAMenuMaster.UserRestrictConfig:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteRestrictDivisionFromID, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    case LANRERIAMenuMaster.ImportData:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteConImportData, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    case LANRERIAMenuMaster.StandardOperatingGuideline:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteMstStandardOperatingGuideline, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    case LANRERIAMenuMaster.AuthorizationGroup:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteConAuthorizationGroup, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    // User, profile and password types queue nothing of their own in the master
                    // list. The master batch then holds only the common cleanup, and it runs
                    // before the user deletion in the second batch.
                    case LANRERIAMenuMaster.UserMaster:
                    case LANRERIAMenuMaster.UserProfile:
                    case LANRERIAMenuMaster.ChangePassword:
                        UserDBsetData_ArrList.Add(new SetDataInfo(DatabaseType.UserDB, FCADBQueries.LANRERIASetQuerySubType.DeleteUser, new QueryParamML[] { new QueryParamML() { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    // User groups likewise queue their delete only for the user-DB batch.
                    case LANRERIAMenuMaster.UserGroupMaster:
                        UserDBsetData_ArrList.Add(new SetDataInfo(DatabaseType.UserDB, FCADBQueries.LANRERIASetQuerySubType.DeleteUserGroup, new QueryParamML[] { new QueryParamML() { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    // GST adjustments queue one delete keyed by the ID.
                    case LANRERIAMenuMaster.GSTAdjustment:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteGSTAdjustment, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    // Credit card realizations delete their detail rows before the header.
                    case LANRERIAMenuMaster.CreditCardRealization:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeletePOSEtCreditCardRealizationDetail, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeletePOSEtCreditCardRealization, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    // Logistic requests follow the common, secondary, primary order, keyed only by
                    // the ID.
                    case LANRERIAMenuMaster.LogisticRequest:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteCommonTables, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteEtLogisticRequestSecondary, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteEtLogisticRequestPrimary, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    // Test certificates use the WithVID mapping delete with the TestCertificate
                    // code as Int. Inside this case that is the same value as MasterType's code.
                    case LANRERIAMenuMaster.TestCertificate:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteCommonTables, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteAllDepenentMappingsBasedOnTypeWithVID, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId },
                            new QueryParamML { paramType = ParamTypeML.Int, param1 = LANRERIAMenuMaster.TestCertificate.GetHashCode() }}));
                        break;
                    // PDC cheques queue one delete keyed by the ID.
                    case LANRERIAMenuMaster.PDCCheque:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteEtPDCCheque, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    // Encashment secondary rows are deleted before the encashment row.
                    case LANRERIAMenuMaster.FixDepositEncash:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteEtFixDepositeEncashSecondary, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteEtFixDepositEncash, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    case LANRERIAMenuMaster.FixDeposit:
                        // A fixed deposit is refused while any LC limit sanction or encashment
                        // refers to it. A lookup error is returned before the row check.
                        DataSet dataSetMisc = GetMiscData(" Select ID from EtLCLimitSanctionDetail where FDID = '" + selectedId + "'"
                            + " Union " + " select ID from EtFixDepositEncash where FDID = '" + selectedId + "'", apiData.db_name, out strError, true);
                        // Nothing has been sent to the database yet, so returning here leaves
                        // every row unchanged. The lookup's own error text becomes the message.
                        if (!string.IsNullOrWhiteSpace(strError)) return new LANRERIAServiceRetObject(LANRERIAServiceError.Err, strError);
                        // Example: an FD ID that appears in one LC limit sanction detail row makes
                        // the Union return one row, and the next line refuses the delete. With no
                        // row in either table, the deposit steps are queued.
                        if (!LANRERIAValidateData.IsNotValidDataSet(dataSetMisc))
                        {
                            return new LANRERIAServiceRetObject(LANRERIAServiceError.Err, "Reference Exist, cannot delete");
                        }
                        // Secondary rows are deleted before the deposit row.
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteEtFixDepositeSecondary, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteEtFixDeposit, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    // Both guarantee types share one delete keyed by the ID.
                    case LANRERIAMenuMaster.BankGuarantee:
                    case LANRERIAMenuMaster.BankGuaranteeRecord:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteEtBankGuarantee, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    // Cheque receipts pass the MasterType code as Int to both the secondary and
                    // primary deletes, after the common cleanup.
                    case LANRERIAMenuMaster.ChequeReceipt:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteCommonTables, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteEtChequeRecieptsecondary, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId }, new QueryParamML { paramType = ParamTypeML.Int, param1 = MasterType.GetHashCode() } }));
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteEtChequeRecieptPrimary, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId }, new QueryParamML { paramType = ParamTypeML.Int, param1 = MasterType.GetHashCode() } }));
                        break;
                    case LANRERIAMenuMaster.CompanyMaster:
                        // The company the caller is logged into cannot be deleted. Both values are
                        // compared as Guids, so a difference in letter case alone does not bypass
                        // the check.
                        if (LANRERIAConvert.ToGuid(selectedId) == LANRERIAConvert.ToGuid(apiData.company_id))
                        {
                            // The message is taken from a resource lookup by key, so its wording
                            // comes from that resource. This return happens before any batch runs.
                            return new LANRERIAServiceRetObject(LANRERIAServiceError.Err, LANRERIAResourceUtility.GetStringValue("", "MsgYouCannotDeleteSelectedCompany", StringType.Message.ToString()));
                        }
                        // Company, user, group, scheduler, lock-period, shortcut, server-config
                        // and contact records live in the user DB. They go only to the second
                        // batch.
                        UserDBsetData_ArrList.Add(new SetDataInfo(DatabaseType.UserDB, FCADBQueries.LANRERIASetQuerySubType.DeleteCompanyMaster, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    // Payment detail rows are deleted before the payment row.
                    case LANRERIAMenuMaster.OnlineMarketPlacePayment:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteEtMarketPlacePaymentDetail, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteEtMarketPlacePayment, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    case LANRERIAMenuMaster.AccessoriesInspection:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteGarAccessoriesInspectionPlan, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    case LANRERIAMenuMaster.NewOpeningStock:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteOpeningStockByVIDNew, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    // This case queues DeleteOpeningFinancial for the ID. It runs only when
                    // GetTableName for this type returns a name not listed in the outer switch;
                    // otherwise the EtJournalVoucher case handles the type.
                    case LANRERIAMenuMaster.InterBranchJournalVoucher:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteOpeningFinancial, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    case LANRERIAMenuMaster.FabricInspection:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteGarFabricInspectionPlan, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    case LANRERIAMenuMaster.SalesTeamMappingNew:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteSalesTeamMappingNew, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    case LANRERIAMenuMaster.FabricShrinkage:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteGarFabricShrinkage, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    case LANRERIAMenuMaster.SpreadingCuttingQualityControl:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteGarSpreadingCuttingQualityControl, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    // Claims and settlements share the common, secondary, primary order. Both the
                    // secondary and primary deletes receive the MasterType code as Int.
                    case LANRERIAMenuMaster.ExpencesClaim:
                    case LANRERIAMenuMaster.ExpencesClaimSettlement:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteCommonTables, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteEtExpencesClaimSecondary, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId }, new QueryParamML { paramType = ParamTypeML.Int, param1 = MasterType.GetHashCode() } }));
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteEtExpencesClaimPrimary, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId }, new QueryParamML { paramType = ParamTypeML.Int, param1 = MasterType.GetHashCode() } }));
                        break;
                    // Enquiries follow the common, secondary, primary order with no type code.
                    case LANRERIAMenuMaster.Enquiry:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteCommonTables, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteEtEnquirySecondary, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteEtEnquiryPrimary, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    // Both time-sheet types clear common tables and then the primary row, with no
                    // type code.
                    case LANRERIAMenuMaster.TimeSheet:
                    case LANRERIAMenuMaster.StageTimeSheet:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteCommonTables, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeletePMEtTimeSheetPrimary, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    // Machines remove their GarmentMachineWiseSequence mappings before the machine
                    // row.
                    case LANRERIAMenuMaster.MachineMaster:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteAllDepenentMappingsBasedOnTypeAndMasterID, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId },
                            new QueryParamML { paramType = ParamTypeML.Int, param1 = FCAMappingType.GarmentMachineWiseSequence.GetHashCode() }}));
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteMstMachine, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    case LANRERIAMenuMaster.RestrictDivisionMaster:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteRestrictDivision, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    // Upload detail rows are deleted before the upload row.
                    case LANRERIAMenuMaster.SecondarySalesUpload:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteEtSecondarySalesUploadDetail, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteEtSecondarySalesUpload, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    // Both scheduler types delete detail rows before the scheduler row. Both steps
                    // go to the user-DB batch, which runs after the master batch.
                    case LANRERIAMenuMaster.SchedulerMaster:
                    case LANRERIAMenuMaster.SchedulerMasterVoyager:
                        UserDBsetData_ArrList.Add(new SetDataInfo(DatabaseType.UserDB, FCADBQueries.LANRERIASetQuerySubType.DeleteSchSchedulerDetail, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        UserDBsetData_ArrList.Add(new SetDataInfo(DatabaseType.UserDB, FCADBQueries.LANRERIASetQuerySubType.DeleteSchSchedulerMaster, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    // Ledgers drop LedgerwiseExtendedDate mappings before the ledger row.
                    // Sub-ledgers below do the same with SubLedgerwiseExtendedDate.
                    case LANRERIAMenuMaster.Ledger:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteAllDepenentMappingsBasedOnTypeAndMasterID, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId },
                            new QueryParamML { paramType = ParamTypeML.Int, param1 = FCAMappingType.LedgerwiseExtendedDate.GetHashCode() }}));
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteMstLedger, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    case LANRERIAMenuMaster.SubLedger:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteAllDepenentMappingsBasedOnTypeAndMasterID, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId },
                            new QueryParamML { paramType = ParamTypeML.Int, param1 = FCAMappingType.SubLedgerwiseExtendedDate.GetHashCode() }}));
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteSubLedger, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    // Country, state, currency, tax code and city each queue one delete of their
                    // own, keyed by the ID.
                    case LANRERIAMenuMaster.Country:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteMstCountry, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    case LANRERIAMenuMaster.State:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteMstState, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    case LANRERIAMenuMaster.Currency:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteMstCurrency, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    case LANRERIAMenuMaster.TaxCode:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteMstTaxCode, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    case LANRERIAMenuMaster.City:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteMstCity, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    case LANRERIAMenuMaster.InactiveItem:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteInactiveItem, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    case LANRERIAMenuMaster.License:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteMstLicense, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    case LANRERIAMenuMaster.StorageTank:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteMstStorageTank, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    case LANRERIAMenuMaster.Vehicle:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteMstVehicle, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    case LANRERIAMenuMaster.TargetTemplateMaster:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteTargetTemplateMaster, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    case LANRERIAMenuMaster.MobileTestingStages:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteMobPrdMstMobileTestingStages, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    case LANRERIAMenuMaster.FreezePayroll:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteFreezePayroll, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    case LANRERIAMenuMaster.PermitITDeclaration:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeletePermitITDeclaration, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    case LANRERIAMenuMaster.ESIDispensary:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteMstESIDispensary, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    // Twelve pay masters share DeletePayMstCommon keyed only by the ID, so the
                    // same step runs whichever of them is selected.
                    case LANRERIAMenuMaster.CommonPay:
                    case LANRERIAMenuMaster.LopCode:
                    case LANRERIAMenuMaster.WorkingHourCode:
                    case LANRERIAMenuMaster.OTHourCode:
                    case LANRERIAMenuMaster.PayGrade:
                    case LANRERIAMenuMaster.PayCategory:
                    case LANRERIAMenuMaster.PayBand:
                    case LANRERIAMenuMaster.TourTypeCode:
                    case LANRERIAMenuMaster.ReimbursementType:
                    case LANRERIAMenuMaster.PerquisiteType:
                    case LANRERIAMenuMaster.EmployeeWorkingHours:
                    case LANRERIAMenuMaster.EmployeeWeeklyOff:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeletePayMstCommon, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    // SKU records are deleted through the DeleteMStItemMainGroup subtype.
                    case LANRERIAMenuMaster.SKU:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteMStItemMainGroup, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    case LANRERIAMenuMaster.Territory:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteMstTerritory, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    case LANRERIAMenuMaster.Unit:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteItemUnit, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    case LANRERIAMenuMaster.ItemTariff:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteMstItemTariff, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    case LANRERIAMenuMaster.ReferenceBank:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteReferenceBank, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    case LANRERIAMenuMaster.Narration:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteNarration, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    case LANRERIAMenuMaster.LedgerGroup:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteMstLedgerGroup, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    case LANRERIAMenuMaster.AdminExpenses:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteMstAdminExpenses, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    case LANRERIAMenuMaster.BudgetTemplateNew:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteBudgetTemplate, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    // Shortcut keys are deleted through the master-DB list, not the user-DB list.
                    case LANRERIAMenuMaster.ShortCutKeys:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteUserShortCutKeys, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    case LANRERIAMenuMaster.Briefcase:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteConBriefcase, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    case LANRERIAMenuMaster.TDSSection:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteMstTDSSection, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    case LANRERIAMenuMaster.PayShift:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeletePayMstShift, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    // StandardNarration uses the same DeleteNarration step as Narration.
                    case LANRERIAMenuMaster.StandardNarration:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteNarration, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    case LANRERIAMenuMaster.Barcode:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteMapItemBarcode, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    case LANRERIAMenuMaster.ItemSerialNoPrefixMapping:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteMobPrdMstItemSerialNoPrefixMapping, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    // Lock periods queue their delete only for the user-DB batch.
                    case LANRERIAMenuMaster.LockPeriod:
                        UserDBsetData_ArrList.Add(new SetDataInfo(DatabaseType.UserDB, FCADBQueries.LANRERIASetQuerySubType.DeleteCompLockPeriod, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    case LANRERIAMenuMaster.AuthorityOverride:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteAuthorityOverride, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    case LANRERIAMenuMaster.ItemUnitConversion:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteMstItemUnitConversion, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    case LANRERIAMenuMaster.SizeSet:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteSizeSetMaster, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    case LANRERIAMenuMaster.SubItem:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteSubItem, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    // Server configuration rows are deleted in the user-DB batch.
                    // GenricContactName below does the same with its own subtype.
                    case LANRERIAMenuMaster.ServerConfig:
                        UserDBsetData_ArrList.Add(new SetDataInfo(DatabaseType.UserDB, FCADBQueries.LANRERIASetQuerySubType.DeleteCommServerConfig, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    case LANRERIAMenuMaster.GenricContactName:
                        UserDBsetData_ArrList.Add(new SetDataInfo(DatabaseType.UserDB, FCADBQueries.LANRERIASetQuerySubType.DeleteGenricContact, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    case LANRERIAMenuMaster.LoanSchemeMaster:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteLoanScheme, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    case LANRERIAMenuMaster.ITDeduction:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteITDeduction, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    case LANRERIAMenuMaster.TimeActivity:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteMstTimeActivity, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    case LANRERIAMenuMaster.PartyWiseCarton:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeletePartyWiseCarton, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    case LANRERIAMenuMaster.MobileVersion:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteMobPrdMobileVersionMapping, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    case LANRERIAMenuMaster.LineStyleCapacity:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteGarMstLineStyleCapacity, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    case LANRERIAMenuMaster.SalesTeamMapping:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteSalesTeamMapping, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    case LANRERIAMenuMaster.ProfessionalSlab:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteProfessionalSlab, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    case LANRERIAMenuMaster.Holiday:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteHolidays, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    case LANRERIAMenuMaster.UPCItem:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteUPCItemMaster, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    case LANRERIAMenuMaster.TaxCodeOverride:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteTaxCodeOverride, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    case LANRERIAMenuMaster.CreditLimitTransfer:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteCreditLimit, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    // Supervisors and distributors share the DeleteMstSalesTeam step.
                    case LANRERIAMenuMaster.SalesTeamSupervisor:
                    case LANRERIAMenuMaster.Distributor:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteMstSalesTeam, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    // Customers and vendors queue only the ledger attribute delete here. Any other
                    // shared rows are left to the common cleanup queued before the switch.
                    case LANRERIAMenuMaster.Customer:
                    case LANRERIAMenuMaster.Vendor:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteMstLedgerAttributeMaster, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    case LANRERIAMenuMaster.BranchUDFMaster:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteMstBranchUDFMaster, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    // All three item attribute types share the item attribute delete keyed by the
                    // ID.
                    case LANRERIAMenuMaster.ItemAttribute:
                    case LANRERIAMenuMaster.SCItemAttribute:
                    case LANRERIAMenuMaster.RepairItemAttribute:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteMstItemAttributeMaster, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    // Item groups remove the current user's right mapping, then DocSequenceSetup
                    // mappings matched by master ID and then by map code. These are two separate
                    // steps with the same two parameters.
                    case LANRERIAMenuMaster.ItemGroup:
                    case LANRERIAMenuMaster.ServiceItemGroup:
                    case LANRERIAMenuMaster.AssetItemGroup:
                    case LANRERIAMenuMaster.RawMaterialGroup:
                    case LANRERIAMenuMaster.ChemicalItemGroup:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteMapUserRight, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId }, new QueryParamML { paramType = ParamTypeML.Text, param1 = apiData.user_id }, new QueryParamML { paramType = ParamTypeML.Int, param1 = MasterType.GetHashCode() } }));
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteAllDepenentMappingsBasedOnTypeAndMasterID, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId },
                            new QueryParamML { paramType = ParamTypeML.Int, param1 = FCAMappingType.DocSequenceSetup.GetHashCode() }}));
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteMappingsBasedOnTypeAndMapCode, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId },
                            new QueryParamML { paramType = ParamTypeML.Int, param1 = FCAMappingType.DocSequenceSetup.GetHashCode() }}));
                        break;
                    // A production order deleted directly queues the same four steps that the
                    // sales-order path queues for a linked production order. Here they are keyed
                    // by selectedId.
                    case LANRERIAMenuMaster.ProductionOrder:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteCommonTables, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteMstItemAttributeMaster, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteOrderTransferToPlanningDetail, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId },
                            new QueryParamML { paramType = ParamTypeML.Int, param1 = LANRERIAMenuMaster.ProductionOrder.GetHashCode() }}));
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteOrderTransferToPlanning, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId },
                            new QueryParamML { paramType = ParamTypeML.Int, param1 = LANRERIAMenuMaster.ProductionOrder.GetHashCode() }}));
                        break;
                    // Sub-groups remove SubGroupDocSequenceSetup mappings by master ID, and then
                    // DocSequenceSetup mappings by parent ID.
                    case LANRERIAMenuMaster.ItemSubGroup:
                    case LANRERIAMenuMaster.ServiceItemSubGroup:
                    case LANRERIAMenuMaster.AssetItemSubGroup:
                    case LANRERIAMenuMaster.RawMaterialSubGroup:
                    case LANRERIAMenuMaster.ChemicalItemSubGroup:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteAllDepenentMappingsBasedOnTypeAndMasterID, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId },
                            new QueryParamML { paramType = ParamTypeML.Int, param1 = FCAMappingType.SubGroupDocSequenceSetup.GetHashCode() }}));
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteMappingsBasedOnTypeAndParentID, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId },
                            new QueryParamML { paramType = ParamTypeML.Int, param1 = FCAMappingType.DocSequenceSetup.GetHashCode() }}));
                        break;
                    // All six item types share one sequence that ends with the item row delete and
                    // the attachment cleanup.
                    case LANRERIAMenuMaster.Item:
                    case LANRERIAMenuMaster.ServiceItem:
                    case LANRERIAMenuMaster.AssetItem:
                    case LANRERIAMenuMaster.RawMaterial:
                    case LANRERIAMenuMaster.ChemicalItem:
                    case LANRERIAMenuMaster.SCItem:
                        // The division-mapping delete text is built up front and queued as a
                        // Function parameter of SaveMiscQuery. selectedId must convert to a Guid
                        // for this step.
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.SaveMiscQuery, new QueryParamML[]
                        {
                            new QueryParamML   {  paramType = ParamTypeML.Function,
                                param1 = FWSaveDisplayMasterFunction.DeleteDivisionMapping(apiData, LANRERIAConvert.ToGuid(selectedId), LANRERIAMappingType.GroupWiseItemDivision) }
                        }));
                        // Tax-code and item-GL mappings are removed item-wise before the item row.
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteMapTaxCodeItemBranchItemWise, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId }, new QueryParamML { paramType = ParamTypeML.None, param1 = string.Empty } }));
                        // The GL mapping delete is padded with the same empty None parameter as
                        // the tax-code mapping delete before it.
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteMapItemGLItemiseMapping, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId }, new QueryParamML { paramType = ParamTypeML.None, param1 = string.Empty } }));
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteMstLedgerAttributeMaster, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        // Item-party links are removed by item ID, the counterpart of the business
                        // partner case, which removes them by party ID.
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteItemPartyMappingBasedOnItemID, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteMstItemAttributeMaster, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        // The item row is deleted after all of its mappings. Detail attachments
                        // for the same ID follow it.
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteMstItem, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        // Attachments are queued after the item row, the same placement the
                        // business partner case uses.
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteDetailAttachmentByDocID, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    // Eleven rate types share DeleteMstRate keyed only by the ID.
                    case LANRERIAMenuMaster.RateMaster:
                    case LANRERIAMenuMaster.SalesRate:
                    case LANRERIAMenuMaster.PurchaseRate:
                    case LANRERIAMenuMaster.LastPurchaseCost:
                    case LANRERIAMenuMaster.ServiceChargeRate:
                    case LANRERIAMenuMaster.TransferRate:
                    case LANRERIAMenuMaster.JobWorkRate:
                    case LANRERIAMenuMaster.POBarcodeAppSalesRate:
                    case LANRERIAMenuMaster.ItemAgeingRateMaster:
                    case LANRERIAMenuMaster.ITCRate:
                    case LANRERIAMenuMaster.RateNonRecoverable:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteMstRate, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    // Projects drop ProjectWiseBranchGodown mappings and both attribute sets
                    // before the project row.
                    case LANRERIAMenuMaster.Project:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteAllDepenentMappingsBasedOnTypeAndMasterID, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId },
                            new QueryParamML { paramType = ParamTypeML.Int, param1 = FCAMappingType.ProjectWiseBranchGodown.GetHashCode() }}));
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteMstLedgerAttributeMaster, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteMstItemAttributeMaster, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteMstProject, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    // The three BOM types delete detail rows before the BOM row. RepairBOM further
                    // down queues the same two steps.
                    case LANRERIAMenuMaster.ProjectBOM:
                    case LANRERIAMenuMaster.BenificiaryBOMMaster:
                    case LANRERIAMenuMaster.JobCardBOMMaster:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteMstBomDetail, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteMstBom, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    // Campaign and tailor masters remove the item, branch and rate link mappings,
                    // in that order, before the campaign row.
                    case LANRERIAMenuMaster.CampaignMaster:
                    case LANRERIAMenuMaster.TaylorMaster:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteAllDepenentMappingsBasedOnTypeAndMasterID, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId },
                            new QueryParamML { paramType = ParamTypeML.Int, param1 = FCAMappingType.CampaignItemLink.GetHashCode() }}));
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteAllDepenentMappingsBasedOnTypeAndMasterID, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId },
                            new QueryParamML { paramType = ParamTypeML.Int, param1 = FCAMappingType.CampaignBranchLink.GetHashCode() }}));
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteAllDepenentMappingsBasedOnTypeAndMasterID, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId },
                            new QueryParamML { paramType = ParamTypeML.Int, param1 = FCAMappingType.CampaignRateLink.GetHashCode() }}));
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteCampaignMaster, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    // For card types, the card type row is queued first, followed by the exclusion
                    // periods and then the two mapping types.
                    case LANRERIAMenuMaster.POSCardType:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteCardType, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeletePOSCardExclusionPeriod, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteAllDepenentMappingsBasedOnTypeAndMasterID, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId },
                            new QueryParamML { paramType = ParamTypeML.Int, param1 = FCAMappingType.PosCardTypeWiseSalesman.GetHashCode() }}));
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteAllDepenentMappingsBasedOnTypeAndMasterID, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId },
                            new QueryParamML { paramType = ParamTypeML.Int, param1 = FCAMappingType.PosCardTypeWiseCategory.GetHashCode() }}));
                        break;
                    case LANRERIAMenuMaster.CashDiscountMaster:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteMstCashDiscount, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    case LANRERIAMenuMaster.ComponentLedgerMapping:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteComponentLedgerMapping, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    // Counters remove BranchCounterAccessMaster mappings before the counter row.
                    case LANRERIAMenuMaster.Counter:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteAllDepenentMappingsBasedOnTypeAndMasterID, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId },
                            new QueryParamML { paramType = ParamTypeML.Int, param1 = FCAMappingType.BranchCounterAccessMaster.GetHashCode() }}));
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteMstCounter, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    case LANRERIAMenuMaster.Die:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteWDMstDie, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    case LANRERIAMenuMaster.RepairBOM:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteMstBomDetail, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteMstBom, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    // Final grading removes three fabric grading mapping types, element, defect
                    // and critical, before the element row with its detail.
                    case LANRERIAMenuMaster.FinalGrading:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteAllDepenentMappingsBasedOnTypeAndMasterID, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId },
                            new QueryParamML { paramType = ParamTypeML.Int, param1 = FCAMappingType.FabricGradingElement.GetHashCode() }}));
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteAllDepenentMappingsBasedOnTypeAndMasterID, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId },
                            new QueryParamML { paramType = ParamTypeML.Int, param1 = FCAMappingType.FabricGradingDefect.GetHashCode() }}));
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteAllDepenentMappingsBasedOnTypeAndMasterID, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId },
                            new QueryParamML { paramType = ParamTypeML.Int, param1 = FCAMappingType.FabricGradingCritical.GetHashCode() }}));
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteGarmentFabricElementWithDetail, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    // Both types queue only the item attribute delete.
                    case LANRERIAMenuMaster.Bolnigar:
                    case LANRERIAMenuMaster.PanaGodown:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteMstItemAttributeMaster, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    // SBCTaxCode records are deleted through the GST tax code subtype.
                    case LANRERIAMenuMaster.SBCTaxCode:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteMstGSTTaxCode, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    case LANRERIAMenuMaster.HSNCode:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteMstHSNCode, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    case LANRERIAMenuMaster.MarkUpMarkDownSetup:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteMarkUpMarkDown, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    // Employee leave rows are deleted before the employee row.
                    case LANRERIAMenuMaster.Employee:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeletePayMstEmployeeLeave, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteMstEmployee, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    // IMEI detail rows are deleted before the purchase IMEI row.
                    case LANRERIAMenuMaster.PurchaseRateUpdation:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteEtPurchaseIMEIDetail, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteEtPurchaseIMEI, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    // Late and early-going rules share one delete.
                    case LANRERIAMenuMaster.LateRule:
                    case LANRERIAMenuMaster.EarlyGoingRule:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeletePayMstLateRule, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    case LANRERIAMenuMaster.Leave:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteMstLeave, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    // Both pick-and-pack types pass the MasterType code as Int with the ID.
                    case LANRERIAMenuMaster.PickAndPack:
                    case LANRERIAMenuMaster.PickAndPackVoyager:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeletePickAndPack, new QueryParamML[] {
                            new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId },
                            new QueryParamML { paramType = ParamTypeML.Int, param1 = MasterType.GetHashCode() } }));
                        break;
                    // Kitty detail rows are deleted before the kitty master row.
                    case LANRERIAMenuMaster.TradingCardMaster:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteKittyDetail, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteKittyMaster, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    case LANRERIAMenuMaster.ProjectBOQ:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteMstProjectBOQ, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    case LANRERIAMenuMaster.ProjectSite:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteMstProjectSite, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    case LANRERIAMenuMaster.PromotionItem:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeletePosPromotionItem, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    case LANRERIAMenuMaster.Promotion:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeletePromotionMaster, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    case LANRERIAMenuMaster.ReverseServiceCharges:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteReverseServiceType, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    case LANRERIAMenuMaster.SlabDiscount:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteMstSlabDiscount, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    case LANRERIAMenuMaster.Specification:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteMstSpecification, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    // Party divisions build the division-mapping delete while the list is being
                    // filled. If that call or the Guid conversion throws, nothing has run yet, and
                    // the catch block returns the error.
                    case LANRERIAMenuMaster.PartyDivision:
                        // The party's division mappings are cleared in the same way as for items,
                        // but with the customer-division mapping type.
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.SaveMiscQuery, new QueryParamML[]
                        {
                            new QueryParamML   {  paramType = ParamTypeML.Function,
                                param1 = FWSaveDisplayMasterFunction.DeleteDivisionMapping(apiData, LANRERIAConvert.ToGuid(selectedId), LANRERIAMappingType.GroupWiseCustomerDivision) }
                        }));
                        // PartyDivision mappings are removed before the sub-party row.
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteAllDepenentMappingsBasedOnTypeAndMasterID, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId },
                            new QueryParamML { paramType = ParamTypeML.Int, param1 = FCAMappingType.PartyDivision.GetHashCode() }}));
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteSubParty, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    case LANRERIAMenuMaster.TenderType:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteMstTenderType, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    case LANRERIAMenuMaster.QualityParameter:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteMstQualityParameter, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    case LANRERIAMenuMaster.QualityParameterTemplate:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteMstQualityParameterTemplate, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    case LANRERIAMenuMaster.TimeActionActivityTemplate:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteMstTimeActionActivityTemplate, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    // Divisions queue the same user-right, tax-code, item-GL and attribute steps
                    // as the branch and warehouse case, then the division row. There is no
                    // type-specific mapping step.
                    case LANRERIAMenuMaster.Division:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteMapUserRight, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId }, new QueryParamML { paramType = ParamTypeML.Text, param1 = apiData.user_id }, new QueryParamML { paramType = ParamTypeML.Int, param1 = MasterType.GetHashCode() } }));
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteMapTaxCodeItemBranchMapMasterWise, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId }, new QueryParamML { paramType = ParamTypeML.None, param1 = string.Empty } }));
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteMapItemGLMapMasterWiseMapping, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId }, new QueryParamML { paramType = ParamTypeML.None, param1 = string.Empty } }));
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteMstLedgerAttributeMaster, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteMstItemAttributeMaster, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteMstDivision, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    // Indent orders queue the same order steps as OrderRecovery, but pass the
                    // MasterType code as Int.
                    case LANRERIAMenuMaster.IndentOrder:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteCommonTables, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteMstLedgerAttributeMaster, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteMstItemAttributeMaster, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteEtOrderSecondary, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId }, new QueryParamML { paramType = ParamTypeML.Int, param1 = MasterType.GetHashCode() } }));
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteOrderAmendment, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteEtOrderPrimary, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId }, new QueryParamML { paramType = ParamTypeML.Int, param1 = MasterType.GetHashCode() } }));
                        break;
                    // All six note and journal types share the special journal subtypes. The
                    // MasterType code, as Int, is passed to both the secondary and primary
                    // deletes.
                    case LANRERIAMenuMaster.DebitNote:
                    case LANRERIAMenuMaster.CreditNote:
                    case LANRERIAMenuMaster.PurchaseJournal:
                    case LANRERIAMenuMaster.SalesJournal:
                    case LANRERIAMenuMaster.ExpenseJournal:
                    case LANRERIAMenuMaster.IncomeJournal:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteCommonTables, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteEtSpJournalVoucherSecondary, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId }, new QueryParamML { paramType = ParamTypeML.Int, param1 = MasterType.GetHashCode() } }));
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteEtSpJournalVoucherPrimary, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId }, new QueryParamML { paramType = ParamTypeML.Int, param1 = MasterType.GetHashCode() } }));
                        break;
                    // Delivery challans queue exactly the three steps that the EtDelivery case
                    // queues.
                    case LANRERIAMenuMaster.DeliveryChallan:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteCommonTables, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteEtDeliverySecondary, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId }, new QueryParamML { paramType = ParamTypeML.Int, param1 = MasterType.GetHashCode() } }));
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteEtDeliveryPrimary, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId }, new QueryParamML { paramType = ParamTypeML.Int, param1 = MasterType.GetHashCode() } }));
                        break;
                    // Export covering letters remove preAdviceDetail mappings through the
                    // export-specific mapping delete before the letter row. The bill of exchange,
                    // master dispatch and shipping detail cases follow the same pattern with their
                    // own mapping types.
                    case LANRERIAMenuMaster.ExportCoveringLetter:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteExportDependentMappingsBasedOnType, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId },
                            new QueryParamML { paramType = ParamTypeML.Int, param1 = FCAMappingType.preAdviceDetail.GetHashCode() }}));
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteEtExportCoveringLetter, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    case LANRERIAMenuMaster.ExportBRC:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteEtExportBRC, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    case LANRERIAMenuMaster.ExportBillOfExchange:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteExportDependentMappingsBasedOnType, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId },
                            new QueryParamML { paramType = ParamTypeML.Int, param1 = FCAMappingType.BillOfExchangeDetail.GetHashCode() }}));
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteEtExportBillOfExchange, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    case LANRERIAMenuMaster.ExportLogisticExpense:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteEtExportLogisticExpense, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    case LANRERIAMenuMaster.ExportIncentive:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteEtExportIncentive, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    case LANRERIAMenuMaster.ExportIndividualDispatchDetail:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteEtExportIndividualDispatchDetail, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    case LANRERIAMenuMaster.ExportMasterDispatchDetail:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteExportDependentMappingsBasedOnType, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId },
                            new QueryParamML { paramType = ParamTypeML.Int, param1 = FCAMappingType.MasterDispatchDetail.GetHashCode() }}));
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteCRTextEtMasterDispatchDetail, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    case LANRERIAMenuMaster.SelfSealContainer:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteEtCRTextSelfSealContainer, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    case LANRERIAMenuMaster.ShipmentInsurance:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteCRTextEtShipmentInsurance, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    case LANRERIAMenuMaster.ShippingDetail:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteExportDependentMappingsBasedOnType, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId },
                            new QueryParamML { paramType = ParamTypeML.Int, param1 = FCAMappingType.ShippingContainerDetail.GetHashCode() }}));
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteCRTextEtShippingDetail, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    case LANRERIAMenuMaster.ShippingPacking:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteEtShippingPacking, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    case LANRERIAMenuMaster.PrePlannedPacking:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteEtPrePlannedPacking, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    case LANRERIAMenuMaster.ForwardersCargoReceipt:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteEtForwardersCargoReceipt, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    case LANRERIAMenuMaster.ShippingInvoice:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteEtShippingInvoice, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    // Job card detail rows are deleted before the job card row. ReceivedInSFG
                    // below does the same with its own subtypes.
                    case LANRERIAMenuMaster.ProductionJobCard:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteMobPrdEtProductionJobCardDetail, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteMobPrdEtProductionJobCard, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    case LANRERIAMenuMaster.ReceivedInSFG:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteMobPrdEtReceivedInSFGDetail, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteMobPrdEtReceivedInSFG, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    case LANRERIAMenuMaster.MasterCartonCreation:
                        // The carton number is read before any delete. With no matching production
                        // row, the method returns strError, which may be empty.
                        DataSet cartonDataSet = GetMiscData(" Select MobPrdEtTransferToFinishDetail.cartonNo as CartonNo  from MobPrdEtTransferToFinishDetail left outer join MobPrdEtMobileProduction on MobPrdEtTransferToFinishDetail.VID = MobPrdEtMobileProduction.ID  where MobPrdEtMobileProduction.id =  '" + selectedId + "'", apiData.db_name, out strError, true);
                        if (!LANRERIAValidateData.IsValidDataSet(cartonDataSet))
                        {
                            return new LANRERIAServiceRetObject(LANRERIAServiceError.Err, strError);
                        }
                        // Only the first row's carton number is checked.
                        string cartonNo = LANRERIAConvert.ToString(cartonDataSet.Tables[0].Rows[0]["CartonNo"]);
                        // Apostrophes in the carton number are doubled so the text stays one SQL
                        // literal. For example, O'12 becomes O''12.
                        string cartonQuery = " Select MobPrdEtMobileProduction.CombinedVNo ,MobPrdEtMobileProduction.VDate  From MobPrdEtTransferToFinishDetail left outer join MobPrdEtMobileProduction on MobPrdEtTransferToFinishDetail.VID = MobPrdEtMobileProduction.ID  Where MobPrdEtTransferToFinishDetail.cartonNo = '" + cartonNo.Replace("'", "''") + "'";
                        // The second lookup overwrites both cartonDataSet and strError. Its error
                        // text is not checked; only whether rows came back decides the next step.
                        cartonDataSet = GetMiscData(cartonQuery, apiData.db_name, out strError, true);
                        // Any row found means the carton has a transfer-to-finish record. The
                        // delete is refused and the first document number is shown in the message.
                        if (!LANRERIAValidateData.IsNotValidDataSet(cartonDataSet))
                        {
                            // This return passes a third argument, the NONE sub-error code. The
                            // other returns in this method use the two-argument constructor.
                            return new LANRERIAServiceRetObject(LANRERIAServiceError.Err, "Carton Already Transfered to Finish vide Document No : " + LANRERIAConvert.ToString(cartonDataSet.Tables[0].Rows[0]["CombinedVNo"]), LANRERIASubErrorCode.NONE);
                        }
                        // Only the carton-creation detail rows are deleted for this type.
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteMobPrdEtMasterCartonCreationDetail, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    // Bin creation likewise queues only a detail delete.
                    case LANRERIAMenuMaster.BinCreation:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteMobPrdEtBinCreationDetail, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                    // TRC action detail rows are deleted before the action row.
                    case LANRERIAMenuMaster.ChildPartTRCAction:
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteMobPrdEtChildPartTRCActionDetail, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        setData_ArrList.Add(new SetDataInfo(DatabaseType.MasterDB, FCADBQueries.LANRERIASetQuerySubType.DeleteMobPrdEtChildPartTRCAction, new QueryParamML[] { new QueryParamML { paramType = ParamTypeML.Text, param1 = selectedId } }));
                        break;
                }
                // A type that matches no case in the inner switch queues nothing further, so only
                // the common cleanup runs for it.
                break;
        }

        // Master-DB steps run first, in the order they were added, as one SetData call. The steps
        // in each case are added children first: mappings, attributes and secondary or detail rows
        // come before the primary or master row, so the header goes last.
        if (setData_ArrList.Count > 0)
        {
            // ret is replaced here by the batch result, so the placeholder set earlier is never
            // returned. Only ReturnCode and Message are read from this result.
            ret = FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(apiData, setData_ArrList));
            if (ret.ReturnCode != LANRERIAServiceError.None)
            {
                // An error text containing "REFERENCE", such as a database reference-constraint
                // message, is reported as "Transaction Exist." so callers see the same wording as
                // the pre-check. Any other error text is passed through unchanged.
                if (ret.Message.Contains("REFERENCE"))
                {
                    // String.Contains is an ordinal, case-sensitive match. A message with
                    // "REFERENCE" maps to this text, but one with only "reference" in lower case
                    // is passed through unchanged. A null Message would throw here, and the catch
                    // block would report it.
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.Err, "Transaction Exist.");
                }
                else
                {
                    // A new object is returned that carries only the batch's message, so no other
                    // field of ret reaches the caller.
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.Err, ret.Message);
                }
            }
        }
        // User-DB steps run as a second, separate SetData call, and only after the master batch
        // has returned without error. If this call fails, the master-DB deletions from the first
        // call have already been issued.
        if (UserDBsetData_ArrList.Count > 0)
        {
            // ret is overwritten by this second result. Whether or not this batch runs, ret is not
            // what the method returns on success, because success always builds a new object.
            ret = FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(apiData, UserDBsetData_ArrList));
            if (ret.ReturnCode != LANRERIAServiceError.None)
            {
                // Same mapping as for the master batch: a "REFERENCE" message becomes "Transaction
                // Exist." and any other message is returned as is.
                if (ret.Message.Contains("REFERENCE"))
                {
                    // This uses the same ordinal, case-sensitive match as the master batch.
                    // Example: "...REFERENCE constraint..." becomes "Transaction Exist.".
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.Err, "Transaction Exist.");
                }
                else
                {
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.Err, ret.Message);
                }
            }
        }
        // The delete log is written only after every queued batch has succeeded. An early return
        // anywhere above skips the log.
        var saveDataInfoLog = new LANRERIAWebTransactionCommonInfo();
        // VType takes the enum value itself, so the log records the menu type that chose the
        // steps, not the table name.
        saveDataInfoLog.VType = MasterType;
        saveDataInfoLog.VDate = vdate;
        // The log entry records the type, date and branch exactly as the caller supplied them.
        // None of them is validated here.
        saveDataInfoLog.Branch.id = branch_id;
        // The delete is already applied when the log is written. Its strError result is not
        // checked, so a logging failure still returns success. The constant 2 is passed through as
        // given.
        LANRERIAWebSaveDisplayCommonFunction.SaveNewEditDeleteLog(apiData, saveDataInfoLog.InputFor_NewEditDeleteLog(), 2, out strError);
        // Success always returns a new object with ReturnCode None and an empty message, whatever
        // messages the batches or the log call produced.
        return new LANRERIAServiceRetObject(LANRERIAServiceError.None, string.Empty);
    }
    catch (Exception ex)
    {
        // Any exception, including one from a lookup or from the log call, becomes an Err result
        // that names the API and the MasterType. Steps already sent to the database are not undone
        // here.
        return new LANRERIAServiceRetObject(LANRERIAServiceError.Err, "API: Delete_Document, MasterType: " + MasterType + " " + ex.Message);
    }
}
    }
}
