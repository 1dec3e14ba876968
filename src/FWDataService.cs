/*
 * Carries out service requests that change master and document data in bulk or read ad hoc query
 * results. MergeMaster folds one master record into another: it finds referencing GUID columns by
 * name pattern, rewrites them, removes the old master and logs the merge. The cancel, force-close
 * and restore methods put their queries in one list, add a linked production order when document
 * setup asks for it, and run the list once. Every public method gets its request context from
 * APIExtendedData and passes the SetData or query results through
 * FWUtilityFunction.ReturnWithQuery. Failures come back as a LANRERIAServiceRetObject and are not
 * thrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using LANRERIAIntUtility;
using static SyreZa.FCADBQueries;


namespace SyreZa
{
    public partial class FWDataService : IFWDataInterface
    {
        #region Misc Query
        /// <summary>
        /// Redirects every reference from OldMasterID to NewMasterID and then deletes the old
        /// master. The work goes in four phases: validate the input, query the system catalog for
        /// candidate GUID columns, build one UPDATE for each column found plus fixed MapCommon,
        /// delete and log queries, and hand the whole list to SetData in a single call. If the
        /// catalog returns nothing, no query is built at all, so the old master stays and no merge
        /// log is written.
        /// </summary>
        public LANRERIAServiceRetObject MergeMaster(LANRERIAMenuMaster MasterType, string OldMasterID, string OldMasterParentID, string NewMasterID, string NewMasterParentID)
        {
            string ErrorMessage = string.Empty;

            // Input checks run before any context or database work, so bad input never reaches the
            // database; the first failing check decides the message.
            if (MasterType == LANRERIAMenuMaster.UNDEFINED) return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "Invalid Input: MasterType"));
            if (!LANRERIAValidateData.IsValidGUID(OldMasterID)) return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "Invalid Input: OldMasterID"));
            if (!LANRERIAValidateData.IsValidGUID(NewMasterID)) return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "Invalid Input: NewMasterID"));
            // A merge of a record into itself would rewrite every reference to the same value and
            // then delete the only master row, so equal IDs are refused.
            if (OldMasterID == NewMasterID) return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "Invalid Input: From and To Master cannot be same"));

            // The master table name is used only at the end, to delete the old master row and to
            // choose the extension table; a blank name means this type has no master table and is
            // rejected.
            string sTable = LANRERIAQueryUtility.GetTableName(MasterType, LANRERIARetrievalInfoType.GetMaster);
            if (string.IsNullOrWhiteSpace(sTable)) return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "Invalid Input: MasterType"));

            // ret starts as a generic error and is given to GetExtendedData; when that returns
            // null, ret goes back as it is, so anything that call wrote into it reaches the
            // caller.
            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            try
            {
                APIExtendedData extendedData = APIExtendedData.GetExtendedData(ret);
                if (extendedData == null) return FWUtilityFunction.ReturnWithQuery(ret);

                // sFilter adds a column-name condition to the catalog query. Types that are not
                // listed fall to the default case and leave it empty, so every column matching the
                // base query in every user table becomes a merge target.
                string sFilter = "";
                switch (MasterType)
                {
                    case LANRERIAMenuMaster.BRANCH:
                        {
                            // LIKE matches substrings, so a column named BranchID or one
                            // containing attrib qualifies. Most master types also take '%attrib%'
                            // columns, so attribute references move with the merge.
                            sFilter += " and (c.name like '%branch%' or c.name like '%attrib%') ";
                            break;
                        }
                    case LANRERIAMenuMaster.GODOWN:
                        {
                            sFilter += " and (c.name like '%godown%' or c.name like '%warehouse%' or c.name like '%attrib%') ";
                            break;
                        }
                    case LANRERIAMenuMaster.ITEM:
                    case LANRERIAMenuMaster.STYLE:
                    case LANRERIAMenuMaster.ITEM_PANTONE_ISSUE_RECEIVE:
                    case LANRERIAMenuMaster.ITEM_PANTONE_ISSUE_RETURN:
                    case LANRERIAMenuMaster.ITEM_PANTONE_RECEIVE_ISSUE:
                    case LANRERIAMenuMaster.ITEM_UPDATION:
                        {
                            // Subitem columns are excluded so that an item merge does not touch
                            // size-variant references. MstItemExtin is skipped because its row for
                            // the old item is deleted outright further down.
                            sFilter += " and (((c.name like '%item%' or c.name like '%style%' or c.name like '%activity%') and c.name not like '%subitem%') or c.name like '%attrib%') and t.name not like 'MstItemExtin' ";
                            break;
                        }
                    case LANRERIAMenuMaster.ITEM_SIZE:
                        {
                            // Item size merges touch only subitem columns; the listed tables are
                            // left out of the rewrite entirely.
                            sFilter += " and (c.name like '%subitem%') And t.name not in ('ConSubItemDefault', 'EtServiceOutJobCard', 'MstItemBillOfMaterialDetail', 'MstItemSub', 'WDMstDie')";
                            break;
                        }
                    case LANRERIAMenuMaster.DIVISION:
                        {
                            sFilter += " and (c.name like '%division%' or c.name like '%attrib%') ";
                            break;
                        }
                    case LANRERIAMenuMaster.VENDOR:
                    case LANRERIAMenuMaster.CUSTOMER:
                    case LANRERIAMenuMaster.BUYER:
                    case LANRERIAMenuMaster.AGENT:
                    case LANRERIAMenuMaster.ACCOUNT_RECEIVABLE:
                    case LANRERIAMenuMaster.ACCOUNT_PAYABLE:
                    case LANRERIAMenuMaster.PARTY_UPDATION:
                        {
                            // The subparty exclusion is needed because '%party%' would otherwise
                            // also match subparty columns, which belong to SUBPARTY_UPDATION.
                            sFilter += " and (((c.name like '%party%' or c.name like '%customer%' or c.name like '%vendor%' or c.name like '%agent%' or c.name like '%buyer%') and c.name not like '%subparty%') or c.name like '%attrib%') ";
                            break;
                        }
                    case LANRERIAMenuMaster.SUBPARTY_UPDATION:
                        {
                            sFilter += " and (c.name like '%subparty%' or c.name like '%attrib%') ";
                            break;
                        }
                    case LANRERIAMenuMaster.ITEM_GROUP:
                    case LANRERIAMenuMaster.CUSTOMER_GROUP:
                    case LANRERIAMenuMaster.VENDOR_GROUP:
                    case LANRERIAMenuMaster.AGENT_GROUP:
                    case LANRERIAMenuMaster.STYLE_GROUP:
                        {
                            // '%group%' also matches subgroup column names, so those are excluded
                            // here and handled by the subgroup case below.
                            sFilter += " and ((c.name like '%group%' and c.name not like '%subgroup%') or c.name like '%attrib%') ";
                            break;
                        }
                    case LANRERIAMenuMaster.ITEM_SUBGROUP:
                    case LANRERIAMenuMaster.CUSTOMER_SUBGROUP:
                    case LANRERIAMenuMaster.VENDOR_SUBGROUP:
                    case LANRERIAMenuMaster.AGENT_SUBGROUP:
                    case LANRERIAMenuMaster.STYLE_SUBGROUP:
                        {
                            sFilter += " and (c.name like '%subgroup%' or c.name like '%attrib%') ";
                            break;
                        }
                    case LANRERIAMenuMaster.EMPLOYEE:
                        {
                            sFilter += " and (c.name like '%emp%' or c.name like '%supervisor%' or c.name like '%manager%' or c.name like '%attrib%') ";
                            break;
                        }
                    case LANRERIAMenuMaster.GLEDGER_UPDATION:
                        {
                            // Subledger columns are excluded because they match '%ledger%'; they
                            // belong to SUBLEDGER_UPDATION.
                            sFilter += " and (((c.name like '%gl%' or c.name like '%ledger%') and c.name not like '%subledger%') or c.name like '%attrib%') ";
                            break;
                        }
                    case LANRERIAMenuMaster.SUBLEDGER_UPDATION:
                        {
                            sFilter += " and (c.name like '%sl%' or c.name like '%subledger%' or c.name like '%attrib%') ";
                            break;
                        }
                    case LANRERIAMenuMaster.BRAND:
                        {
                            sFilter += " and (c.name like '%brand%' or c.name like '%attrib%') ";
                            break;
                        }
                    case LANRERIAMenuMaster.DEPARTMENT:
                        {
                            sFilter += " and (c.name like '%dept%' or c.name like '%department%' or c.name like '%attrib%') ";
                            break;
                        }
                    case LANRERIAMenuMaster.UNIT:
                        {
                            // From UNIT through ITEMCLASSIFICATION each case uses a single pattern
                            // with no attrib columns.
                            sFilter += " and c.name like '%unit%' ";
                            break;
                        }
                    case LANRERIAMenuMaster.CURRENCY:
                        {
                            sFilter += " and c.name like '%cur%' ";
                            break;
                        }
                    case LANRERIAMenuMaster.TAX:
                    case LANRERIAMenuMaster.IGST:
                        {
                            sFilter += " and c.name like '%tax%' ";
                            break;
                        }
                    case LANRERIAMenuMaster.BANK:
                        {
                            sFilter += " and c.name like '%bank%' ";
                            break;
                        }
                    case LANRERIAMenuMaster.PROJECT:
                        {
                            sFilter += " and (c.name like '%project%' or c.name like '%attrib%') ";
                            break;
                        }
                    case LANRERIAMenuMaster.SALESMAN:
                        {
                            sFilter += " and (c.name like '%salesman%' or c.name like '%attrib%') ";
                            break;
                        }
                    case LANRERIAMenuMaster.UPC:
                        {
                            sFilter += " and c.name like '%upc%' ";
                            break;
                        }
                    case LANRERIAMenuMaster.SHIFT:
                        {
                            sFilter += " and c.name like '%shift%' ";
                            break;
                        }
                    case LANRERIAMenuMaster.RACK:
                        {
                            sFilter += " and c.name like '%rack%' ";
                            break;
                        }
                    case LANRERIAMenuMaster.BIN:
                        {
                            sFilter += " and c.name like '%bin%' ";
                            break;
                        }
                    case LANRERIAMenuMaster.CITY:
                        {
                            sFilter += " and c.name like '%city%' ";
                            break;
                        }
                    case LANRERIAMenuMaster.STATE:
                        {
                            sFilter += " and c.name like '%state%' ";
                            break;
                        }
                    case LANRERIAMenuMaster.COUNTRY:
                        {
                            sFilter += " and c.name like '%country%' ";
                            break;
                        }
                    case LANRERIAMenuMaster.DESIGNATION:
                        {
                            sFilter += " and c.name like '%desig%' ";
                            break;
                        }
                    case LANRERIAMenuMaster.COUNTER:
                        {
                            sFilter += " and c.name like '%counter%' ";
                            break;
                        }
                    case LANRERIAMenuMaster.OPERATION:
                        {
                            sFilter += " and c.name like '%operation%' ";
                            break;
                        }
                    case LANRERIAMenuMaster.ITEMCLASSIFICATION:
                        {
                            sFilter += " and c.name like '%classification%' ";
                            break;
                        }
                    default:

                        {
                            break;
                        }
                }

                // Lists table and column pairs from the catalog: tables whose xtype is 'u' joined
                // with columns whose xtype is 36, narrowed by sFilter. The sort by table and then
                // column fixes the order of the UPDATE statements built below. It runs against the
                // tenant database named in the request context.
                DataSet ds = FWDataFunctions.GetMiscData("Select t.name as table_name, c.name as column_name " +
                                                                                    " from syscolumns c " +
                                                                                    " left outer join Sysobjects t on t.id = c.id " +
                                                                                   " where t.xtype = 'u' and c.xtype = 36 " + sFilter +
                                                                                    " order by t.name, c.name ", extendedData.db_name, out ErrorMessage, true);

                // A query error stops the merge before any change is queued.
                if (!string.IsNullOrWhiteSpace(ErrorMessage)) return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ErrorMessage));
                // No matching columns gives Successful with an empty message, even though nothing
                // was merged or deleted.
                if (LANRERIAValidateData.IsNotValidDataSet(ds)) return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Successful, ""));

                List<SetDataInfo> Queries = new List<SetDataInfo>();

                foreach (DataRow drow in ds.Tables[0].Rows) //MergeMaster
                {
                    string columnName = LANRERIAConvert.ToString(drow["column_name"]);
                    // In an item size merge each matched column is paired with a second column
                    // whose name is the same with "Sub" removed, and both values must match for a
                    // row to change. For example, column SubItemID pairs with ItemID: rows where
                    // ItemID equals OldMasterParentID and SubItemID equals OldMasterID get
                    // NewMasterParentID and NewMasterID.
                    if (MasterType == LANRERIAMenuMaster.ITEM_SIZE) //special if for variants with size emebeded in column name with 'Sub' in the end. Only for Item Size
                    {
                        // Replace drops every occurrence of "Sub" and is case-sensitive, so the
                        // paired name depends on exactly how the column is spelled.
                        string columnNameW = columnName.Replace("Sub", "");
                        // A null parent ID becomes an empty string and single quotes are doubled,
                        // so the parent values always form a valid SQL literal.
                        Queries.Add(new SetDataInfo(DatabaseType.MainDatabase, LANRERIASetQuerySubType.SaveMiscQuery, new QueryParamML(ParamTypeML.SQL, "Update " + LANRERIAConvert.ToString(drow["table_name"]) + " Set " + columnNameW + " = '" + (NewMasterParentID ?? "").Replace("'", "''") + "', " + columnName + " = '" + NewMasterID + "' Where " + columnNameW + " = '" + (OldMasterParentID ?? "").Replace("'", "''") + "' And " + columnName + " = '" + OldMasterID + "'")));
                    }
                    else
                    {
                        // Every other type does a plain swap: each row in this table whose column
                        // holds OldMasterID gets NewMasterID.
                        Queries.Add(new SetDataInfo(DatabaseType.MainDatabase, LANRERIASetQuerySubType.SaveMiscQuery, new QueryParamML(ParamTypeML.SQL, "Update " + LANRERIAConvert.ToString(drow["table_name"]) + " Set " + columnName + " = '" + NewMasterID + "' Where " + columnName + " = '" + OldMasterID + "'")));
                    }

                }

                // MapCommon is always rewritten on both ID columns, whatever the master type,
                // because either side of a mapping can point at the old master.
                Queries.Add(new SetDataInfo(DatabaseType.MainDatabase, LANRERIASetQuerySubType.SaveMiscQuery, new QueryParamML(ParamTypeML.SQL, "Update MapCommon Set ID1 = '" + NewMasterID + "' Where ID1 = '" + OldMasterID + "'"))); //MapCommon
                Queries.Add(new SetDataInfo(DatabaseType.MainDatabase, LANRERIASetQuerySubType.SaveMiscQuery, new QueryParamML(ParamTypeML.SQL, "Update MapCommon Set ID2 = '" + NewMasterID + "' Where ID2 = '" + OldMasterID + "'")));

                // Extension rows are deleted after all references have been rewritten and before
                // the master row goes, so no row found by the column scan still points at the old
                // ID when it is removed.
                if (sTable == "MstItem")
                {
                    Queries.Add(new SetDataInfo(DatabaseType.MainDatabase, LANRERIASetQuerySubType.SaveMiscQuery, new QueryParamML(ParamTypeML.SQL, "Delete From MstItemExtin Where ItemID = '" + OldMasterID + "'")));
                }
                else if (sTable == "MstBusinessPartner")
                {
                    Queries.Add(new SetDataInfo(DatabaseType.MainDatabase, LANRERIASetQuerySubType.SaveMiscQuery, new QueryParamML(ParamTypeML.SQL, "Delete From MstBusinessPartnerExtin Where ID = '" + OldMasterID + "'")));
                }

                // The old master row is deleted last among the main-database queries, after every
                // reference to it has been redirected.
                Queries.Add(new SetDataInfo(DatabaseType.MainDatabase, LANRERIASetQuerySubType.SaveMiscQuery, new QueryParamML(ParamTypeML.SQL, "Delete From " + sTable + " Where ID = '" + OldMasterID + "'")));//delete the master

                // The merge log goes to the company database rather than the tenant one. It stores
                // a fresh GUID, the master type as the integer from GetHashCode, and the old and
                // new IDs, with blank strings in the two text parameters.
                Queries.Add(new SetDataInfo(DatabaseType.CompanyDatabase, LANRERIASetQuerySubType.SaveLogMerge,
                    new QueryParamML(ParamTypeML.GD, Guid.NewGuid()),
                    new QueryParamML(ParamTypeML.I, MasterType.GetHashCode()),
                    new QueryParamML(ParamTypeML.GD, OldMasterID),
                    new QueryParamML(ParamTypeML.str, ""),
                    new QueryParamML(ParamTypeML.GD, NewMasterID),
                    new QueryParamML(ParamTypeML.str, ""))
                    );

                // Every queued statement, from both databases, is handed to SetData in one call,
                // and its result is the method's result.
                return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(extendedData, Queries)); //run the merge query
            }
            catch (Exception ex)
            {
                // Unexpected exceptions become an Error result whose message names the API and
                // master type, which helps trace failures across the many master types.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "API: MergeMaster, MasterType: " + MasterType + " " + ex.Message));
            }
        }


        #endregion
        #region UpdateStatus and FWTransaction

        /// <summary>
        /// Sets the status of one detail-table row by passing the table name, the new status as an
        /// integer and the row ID to the UpdateGridRowStatus query. Context comes from
        /// GetExtendedDataCVSS rather than GetExtendedData. currentRowStatus is not read, and the
        /// ID is not checked as a GUID before it is sent.
        /// </summary>
        public LANRERIAServiceRetObject UpdateGridRowStatus(LANRERIAMenuMaster VType, LANRERIADocumentStatus currentRowStatus, LANRERIADocumentStatus NewStatus, string ID)
        {
            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            string sError = string.Empty;
            try
            {
                APIExtendedData ExtendedData = APIExtendedData.GetExtendedDataCVSS(ret);
                if (ExtendedData == null) return FWUtilityFunction.ReturnWithQuery(ret);

                string sTable = LANRERIAQueryUtility.GetTableName(VType, LANRERIARetrievalInfoType.DetailTable);
                // Only an exact empty string is rejected here, while MergeMaster also rejects
                // whitespace.
                if (sTable == string.Empty) return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Table Name not define for VType"));

                return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(ExtendedData,
                    new SetDataInfo(DatabaseType.MainDatabase, LANRERIASetQuerySubType.UpdateGridRowStatus, new QueryParamML(ParamTypeML.SQL, sTable), new QueryParamML(ParamTypeML.I, NewStatus.GetHashCode()), new QueryParamML(ParamTypeML.GD, ID))));
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message));
            }
        }
        /// <summary>
        /// Cancels a document and, for BOM, ROUTING, MST_DIE and MST_MOULD when document setup
        /// auto-generates production orders, also cancels the linked production order. Both
        /// cancellations add to the same lQueryML list and run in one SetData call, so either both
        /// are saved or neither reaches SetData. The notification is sent only after the data is
        /// saved.
        /// </summary>
        public LANRERIAServiceRetObject CancelDocument(LANRERIAInputForUpdateDocumentStatus info)
        {
            string sError = "";
            if (info == null) return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info"));
            if (!LANRERIAValidateData.IsValidGUID(info.VID)) return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info.VID"));

            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");

            APIExtendedData extendedData = APIExtendedData.GetExtendedData(ret);
            if (extendedData == null) return FWUtilityFunction.ReturnWithQuery(ret);

            List<SetDataInfo> lQueryML = new List<SetDataInfo>();
            // FWDataFunctions.CancelDocument appends its statements to lQueryML and reports
            // success or failure; nothing runs until SetData below.
            ret = FWDataFunctions.CancelDocument(extendedData, info, lQueryML);
            if (ret.ReturnCode != LANRERIAServiceError.Successful) return FWUtilityFunction.ReturnWithQuery(ret);

            // Document setup is read only for the four listed types; for any other type the
            // condition fails before GetDocumentSetup is called.
            if ((info.VType == LANRERIAMenuMaster.BOM || info.VType == LANRERIAMenuMaster.ROUTING || info.VType == LANRERIAMenuMaster.MST_DIE || info.VType == LANRERIAMenuMaster.MST_MOULD) && LANRERIAWebServiceStaticData.GetDocumentSetup(extendedData, info.VType, out sError).AutoGenerateProductionOrder == LANRERIAYesNo.Yes)
            {
                string sProductionOrderID = FWDataFunctions.GetProductionOrderID(extendedData, info.VID, out sError);
                // If no production order is linked, the lookup gives no valid GUID and only the
                // original document is cancelled.
                if (LANRERIAValidateData.IsValidGUID(sProductionOrderID))
                {
                    // info is changed in place to point at the production order, which the caller
                    // will see. From here on the email below is sent for the production order, not
                    // the original document.
                    info.VType = LANRERIAMenuMaster.PRODUCTION_ORDER;
                    info.VID = sProductionOrderID;
                    ret = FWDataFunctions.CancelDocument(extendedData, info, lQueryML);
                    if (ret.ReturnCode != LANRERIAServiceError.Successful) return FWUtilityFunction.ReturnWithQuery(ret);
                }
            }

            ret = FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(extendedData, lQueryML));
            // Any failure from SetData is passed on as a plain Error with its message, so a more
            // specific return code is lost.
            if (ret.ReturnCode != LANRERIAServiceError.Successful) return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ret.Message));

            //---------EmailConfiguration-----------------
            LANRERIAWebEmailUtility.SendEmailSMSForVoucher(extendedData, info.VType, LANRERIAConvert.ToGuid(info.VID), LANRERIAEmailSMSFireFrom.OnCancel, LANRERIAFileTypes.pdf, out sError);
            //----EmailConfiguration (for multiple email)-----
            if (!string.IsNullOrWhiteSpace(sError)) return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, sError));

            // An email or SMS error returns Error even though the cancellation is already saved;
            // success is reported only when the notification also worked.
            return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Successful, ""));
        }
        /// <summary>
        /// Same flow as CancelDocument, with force-close queries and the OnForceClose notification
        /// trigger. A linked production order is force-closed in the same batch, and the
        /// notification then goes out for that order.
        /// </summary>
        public LANRERIAServiceRetObject ForceCloseDocument(LANRERIAInputForUpdateDocumentStatus info)
        {
            string sError = "";
            if (info == null) return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info"));
            if (!LANRERIAValidateData.IsValidGUID(info.VID)) return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info.VID"));

            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");

            APIExtendedData extendedData = APIExtendedData.GetExtendedData(ret);
            if (extendedData == null) return FWUtilityFunction.ReturnWithQuery(ret);

            List<SetDataInfo> lQueryML = new List<SetDataInfo>();
            // FWDataFunctions.ForceCloseDocument only adds to lQueryML; the statements run
            // together at the SetData call below.
            ret = FWDataFunctions.ForceCloseDocument(extendedData, info, lQueryML);
            if (ret.ReturnCode != LANRERIAServiceError.Successful) return FWUtilityFunction.ReturnWithQuery(ret);

            if ((info.VType == LANRERIAMenuMaster.BOM || info.VType == LANRERIAMenuMaster.ROUTING || info.VType == LANRERIAMenuMaster.MST_DIE || info.VType == LANRERIAMenuMaster.MST_MOULD) && LANRERIAWebServiceStaticData.GetDocumentSetup(extendedData, info.VType, out sError).AutoGenerateProductionOrder == LANRERIAYesNo.Yes)
            {
                string sProductionOrderID = FWDataFunctions.GetProductionOrderID(extendedData, info.VID, out sError);
                if (LANRERIAValidateData.IsValidGUID(sProductionOrderID))
                {
                    // As in cancel, info now refers to the production order for the rest of the
                    // method, including the notification.
                    info.VType = LANRERIAMenuMaster.PRODUCTION_ORDER;
                    info.VID = sProductionOrderID;
                    ret = FWDataFunctions.ForceCloseDocument(extendedData, info, lQueryML);
                    if (ret.ReturnCode != LANRERIAServiceError.Successful) return FWUtilityFunction.ReturnWithQuery(ret);
                }
            }
            ret = FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(extendedData, lQueryML));
            // A SetData failure is re-wrapped as Error, and the notification is skipped.
            if (ret.ReturnCode != LANRERIAServiceError.Successful) return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ret.Message));

            //---------EmailConfiguration-----------------
            LANRERIAWebEmailUtility.SendEmailSMSForVoucher(extendedData, info.VType, LANRERIAConvert.ToGuid(info.VID), LANRERIAEmailSMSFireFrom.OnForceClose, LANRERIAFileTypes.pdf, out sError);
            //----EmailConfiguration (for multiple email)-----
            if (!string.IsNullOrWhiteSpace(sError)) return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, sError));

            // Reached only when both the save and the notification succeed.
            return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Successful, ""));
        }
        public LANRERIAServiceRetObject RestoreDocument(LANRERIAInputForUpdateDocumentStatus info)
        {
            string sError = "";
            if (info == null) return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info"));
            if (!LANRERIAValidateData.IsValidGUID(info.VID)) return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info.VID"));

            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");

            APIExtendedData extendedData = APIExtendedData.GetExtendedData(ret);
            if (extendedData == null) return FWUtilityFunction.ReturnWithQuery(ret);

            List<SetDataInfo> lQueryML = new List<SetDataInfo>();
            ret = FWDataFunctions.RestoreDocument(extendedData, info, lQueryML);
            if (ret.ReturnCode != LANRERIAServiceError.Successful) return FWUtilityFunction.ReturnWithQuery(ret);

            if ((info.VType == LANRERIAMenuMaster.BOM || info.VType == LANRERIAMenuMaster.ROUTING || info.VType == LANRERIAMenuMaster.MST_DIE || info.VType == LANRERIAMenuMaster.MST_MOULD) && LANRERIAWebServiceStaticData.GetDocumentSetup(extendedData, info.VType, out sError).AutoGenerateProductionOrder == LANRERIAYesNo.Yes)
            {
                string sProductionOrderID = FWDataFunctions.GetProductionOrderID(extendedData, info.VID, out sError);
                // Unlike cancel and force close, an error from the production order lookup stops
                // the restore before anything is saved.
                if (!string.IsNullOrWhiteSpace(sError)) return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, sError));

                if (LANRERIAValidateData.IsValidGUID(sProductionOrderID))
                {
                    info.VType = LANRERIAMenuMaster.PRODUCTION_ORDER;
                    info.VID = sProductionOrderID;
                    ret = FWDataFunctions.RestoreDocument(extendedData, info, lQueryML);
                    if (ret.ReturnCode != LANRERIAServiceError.Successful) return FWUtilityFunction.ReturnWithQuery(ret);
                }
            }

            // Both restores, when the cascade applied, run here in one call.
            return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(extendedData, lQueryML));
        }
        #endregion
        #region Misc
        /// <summary>
        /// Runs a caller-supplied query and returns the first result table as JSON along with the
        /// schema of the whole dataset. IsCompanyDB chooses between the shared company database and
        /// the tenant database from the request context. A null Query makes Replace throw, and
        /// nothing here catches it.
        /// </summary>
        public LANRERIAServiceRetObject GetMiscData(string Query, bool IsCompanyDB)
        {
            string errMsg = string.Empty;
            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            APIExtendedData extendedData = APIExtendedData.GetExtendedData(ret);
            if (extendedData == null) return FWUtilityFunction.ReturnWithQuery(ret);

            // The literal token @CompanyDBName is swapped for the configured company database name
            // before execution. For example, "select * from @CompanyDBName.dbo.T" then names the
            // real database. The match is case-sensitive, so a differently cased token is left as
            // it is.
            Query = Query.Replace("@CompanyDBName", LANRERIAWebServerConfiguration.GetCompanyDBName()); // replace with the company db name
            DataSet ds = FWDataFunctions.GetMiscData(Query, IsCompanyDB ? LANRERIAWebServerConfiguration.GetCompanyDBName() : extendedData.db_name, out errMsg);//IsCompanyDB (used for IDX db updation)
            if (!string.IsNullOrWhiteSpace(errMsg)) return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, errMsg));

            // A missing dataset or one with no tables is still a success, with an empty
            // JsonDataTable rather than null.
            if (ds == null || ds.Tables.Count == 0)
            {
                ret.JsonDataTable = "";
                return LANRERIAWebGenericFunction.ReturnOK(ret);
            }
            ret.WriteDatasetSchema(ds);
            // Only Tables[0] is serialized; any further result sets appear in the schema but not
            // in JsonDataTable.
            ret.JsonDataTable = LANRERIAConvert.DataTableToJSon(ds.Tables[0]);
            return LANRERIAWebGenericFunction.ReturnOK(ret);
        }
        #endregion
    }
}
