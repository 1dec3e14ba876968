/*
 * These operations resolve the caller's division and database through APIExtendedData, then either
 * read lookup rows with SQL text through FWDataFunctions.GetMiscData or queue positional
 * SetDataInfo queries that LANRERIAWebDataUtility.SetData receives in one call. Each method
 * follows the same order: reject bad input, build objRet with an "Error" default, fetch authData,
 * do the work, and wrap the result with FWUtilityFunction.ReturnWithQuery or ReturnOK. The bank
 * statement import skips rows that fall inside the date span already stored for that bank. The
 * barcode and tender handover saves queue a delete ahead of their inserts, so the submitted rows
 * replace the old ones. The Garmero region only forwards its calls to FWGarmero.
 */
using LANRERIAIntUtility;
using Newtonsoft.Json;
using StackExchange.Redis;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Http;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Web.Script.Serialization;
using Integration;
using System.Reflection.Emit;
using Integration.BankIntegration.ICICI;

namespace SyreZa
{
    public partial class FWDataService : IFWDataInterface
    {
        public LANRERIAServiceRetObject DeleteBankStatement(string BankGLID, string FromDate, string ToDate)
        {
            // objRet starts with no error code and the text "Error". It is handed to
            // GetExtendedData, and if that returns null, this same object is what the caller
            // receives.
            LANRERIAServiceRetObject objRet = new LANRERIAServiceRetObject(LANRERIAServiceError.None, "Error");

            try
            {
                // authData supplies the division_id and db_name that the queries below are scoped
                // to.
                APIExtendedData authData = APIExtendedData.GetExtendedData(objRet);

                if (authData == null) 
                {
                    return FWUtilityFunction.ReturnWithQuery(objRet);
                
                }

                // The four parameters are positional: division, bank GL, from date, to date. Keep
                // this order in step with the DeleteBankStatement query subtype. The result of
                // SetData is passed straight through ReturnWithQuery.
                return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(authData,
                        new SetDataInfo(DatabaseType.Mandatory, FCADBQueries.LANRERIASetQuerySubType.DeleteBankStatement, new QueryParamML[]
                        {
                            new QueryParamML(ParamTypeML.Unicode, authData.division_id),
                            new QueryParamML(ParamTypeML.Unicode, BankGLID),
                            new QueryParamML(ParamTypeML.Date, FromDate),
                            new QueryParamML(ParamTypeML.Date, ToDate)
                        })
                ));
            }
            
            catch (Exception ex)
            {
                // An exception becomes a return object whose message is prefixed with the API
                // name, so the caller gets a result rather than a fault.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.None, "API: DeleteBankStatement: " + ex.Message));
            }
        }

        public LANRERIAServiceRetObject GetMeasurement(string ItemID)
        {
		    // ItemID must convert to a non-empty Guid. This check runs before authentication, so
		    // malformed input is rejected without any database access.
		    if (LANRERIAConvert.ToGuid(ItemID) == Guid.Empty)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: ItemID"));
            }

            LANRERIAServiceRetObject objRet = new LANRERIAServiceRetObject(LANRERIAServiceError.None, "Error");

            try
            {
                APIExtendedData authData = APIExtendedData.GetExtendedData(objRet);

                if (authData == null) 
                {
                    return FWUtilityFunction.ReturnWithQuery(objRet);
                
                }

                // GetMiscData reports failure through this out string rather than by throwing.
                string ErrorMsg = "";
                // The query selects MstCommon rows of the PointOfMeasurement master type whose
                // UnderID equals the item's GarmentTypeID in MstItem. The enum's GetHashCode gives
                // its underlying integer value. UnderID is returned under the alias GarmentTypeID.
                DataSet dsValidLookup = FWDataFunctions.GetMiscData(" Select ID, Name, UnderID as GarmentTypeID " +
                                                                    " from MstCommon " +
                                                                    " where mastertype = " + LANRERIAMenuMaster.PointOfMeasurement.GetHashCode() + 
                                                                    " And UnderID = (Select GarmentTypeID From MstItem Where ID = '" + ItemID + "') " +
                                                                    " ", authData.db_name, out ErrorMsg);

                // A non-empty ErrorMsg is checked before the dataset, and it is returned as the
                // message with no error code.
                if (!string.IsNullOrWhiteSpace(ErrorMsg))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.None, ErrorMsg));
                }
            
                else if (LANRERIAValidateData.IsNotValidDataSet(dsValidLookup))
                {
                    // An empty result, such as an item whose garment type has no measurement rows,
                    // yields RecordsNotFound with a blank message.
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.RecordsNotFound, ""));
                }

                // Only the first table is serialised, and it goes into JsonDataTableExtn rather
                // than JsonDataTable.
                objRet.JsonDataTableExtn = LANRERIAConvert.DataTableToJSon(dsValidLookup.Tables[0]);

                // Success is wrapped with ReturnOK, while every other exit uses ReturnWithQuery.
                return LANRERIAWebGenericFunction.ReturnOK(objRet);
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.None, "API: GetMeasurement: " + ex.Message));
            }
        }

        public LANRERIAServiceRetObject GetDocumentTypeForGateEntry(LANRERIAMenuMaster VType)
        {
		    // Only the outward and inward gate entry values are accepted. Any other menu value is
		    // rejected before authentication.
		    if (VType != LANRERIAMenuMaster.GateEntryOutward && VType != LANRERIAMenuMaster.GateEntryInward)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: VType"));
            }

            LANRERIAServiceRetObject objRet = new LANRERIAServiceRetObject(LANRERIAServiceError.None, "Error");

            // lstMaster gathers the document types that a gate entry of the requested direction
            // can refer to. The order of the Add calls is the order of the returned JSON array.
            List<LANRERIAMenuMaster> lstMaster = new List<LANRERIAMenuMaster>();
            string ErrorMsg = "";

            try
            {
                APIExtendedData authData = APIExtendedData.GetExtendedData(objRet);

                if (authData == null) 
                {
                    return FWUtilityFunction.ReturnWithQuery(objRet);
                
                }

                // Past the guard, VType is either outward or inward, so the else branch below
                // handles the inward case only.
                if (VType == LANRERIAMenuMaster.GateEntryOutward)
                {
                    lstMaster.Add(LANRERIAMenuMaster.BackOrder);

                    // BranchTransfer joins the outward list when its document setup has either
                    // flag set to Yes. For example, UpdateStock No with the second flag Yes still
                    // adds it, while both flags No leaves it out.
                    if (LANRERIAWebServiceStaticData.GetDocumentSetup(authData, LANRERIAMenuMaster.BranchTransfer, out ErrorMsg).UpdateStock == LANRERIAYesNo.Yes ||
                        LANRERIAWebServiceStaticData.GetDocumentSetup(authData, LANRERIAMenuMaster.BranchTransfer, out ErrorMsg).UpdateStockOnBranchTransferSPSkippingGRNPackingList == LANRERIAYesNo.Yes)
                    {
                        lstMaster.Add(LANRERIAMenuMaster.BranchTransfer);
                    }

                    // The remaining outward types are added unconditionally.
                    lstMaster.Add(LANRERIAMenuMaster.FreightDebitNote);
                    lstMaster.Add(LANRERIAMenuMaster.Invoice);
                    lstMaster.Add(LANRERIAMenuMaster.POSSale);
                    lstMaster.Add(LANRERIAMenuMaster.CourierOODAndCODReturn);

                    lstMaster.Add(LANRERIAMenuMaster.POSSuspend);
                    lstMaster.Add(LANRERIAMenuMaster.PackingList);
                    lstMaster.Add(LANRERIAMenuMaster.DeliveryChallan);
                    lstMaster.Add(LANRERIAMenuMaster.SalesChallan);
                    lstMaster.Add(LANRERIAMenuMaster.FreightDebitNoteTransport);

                    lstMaster.Add(LANRERIAMenuMaster.POSQuotationWithItemSelection);
                    lstMaster.Add(LANRERIAMenuMaster.POSExchangeNote);
                    lstMaster.Add(LANRERIAMenuMaster.POSPackingList);
                    lstMaster.Add(LANRERIAMenuMaster.POSOrder);
                    lstMaster.Add(LANRERIAMenuMaster.POSDeliveryOrder);

                    lstMaster.Add(LANRERIAMenuMaster.WarehouseTransferOrder);
                    lstMaster.Add(LANRERIAMenuMaster.WarehouseTransferChallan);
                    lstMaster.Add(LANRERIAMenuMaster.MaterialIssue);
                    lstMaster.Add(LANRERIAMenuMaster.JobWorkIssue);
                    lstMaster.Add(LANRERIAMenuMaster.SampleIssue);

                    lstMaster.Add(LANRERIAMenuMaster.PurchaseReturn);
                    lstMaster.Add(LANRERIAMenuMaster.JobWorkChallan);
                    lstMaster.Add(LANRERIAMenuMaster.RejectionNote);
                    lstMaster.Add(LANRERIAMenuMaster.ServiceChallan);
                }

                else 
                {
                    // On the inward side, BranchTransfer is added without the setup check used for
                    // outward. PackingList, POSSuspend, DeliveryChallan, SalesChallan and
                    // POSDeliveryOrder appear in both lists.
                    lstMaster.Add(LANRERIAMenuMaster.PurchaseOrder);

                    lstMaster.Add(LANRERIAMenuMaster.ClearanceNote);
                    lstMaster.Add(LANRERIAMenuMaster.POSSuspend);
                    lstMaster.Add(LANRERIAMenuMaster.DeliveryChallan);
                    lstMaster.Add(LANRERIAMenuMaster.SalesChallan);

                    lstMaster.Add(LANRERIAMenuMaster.PackingList);
                    lstMaster.Add(LANRERIAMenuMaster.CourierPUC);
                    lstMaster.Add(LANRERIAMenuMaster.POSDeliveryOrder);
                    lstMaster.Add(LANRERIAMenuMaster.BranchTransfer);
                    lstMaster.Add(LANRERIAMenuMaster.FreightCreditNote);

                    lstMaster.Add(LANRERIAMenuMaster.SalesReturn);
                    lstMaster.Add(LANRERIAMenuMaster.POSQuotationReturn);
                    lstMaster.Add(LANRERIAMenuMaster.POSExchangeReceipt);
                    lstMaster.Add(LANRERIAMenuMaster.POSPackingListReturn);
                    lstMaster.Add(LANRERIAMenuMaster.POSOrderReturn);

                    lstMaster.Add(LANRERIAMenuMaster.WarehouseTransferReceipt);
                    lstMaster.Add(LANRERIAMenuMaster.MaterialReceipt);

                    lstMaster.Add(LANRERIAMenuMaster.JobWorkReceipt);
                    lstMaster.Add(LANRERIAMenuMaster.SampleReceipt);
                }

                // The enum list is serialised with ClassToJson into JsonDataTable. Apart from the
                // outward setup lookups, no database read happens here.
                objRet.JsonDataTable = LANRERIAConvert.ClassToJson(lstMaster);

                return LANRERIAWebGenericFunction.ReturnOK(objRet);
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.None, "API: GetDocumentTypeForGateEntry: " + ex.Message));
            }
        }

        public LANRERIAServiceRetObject GetMeasurementFromHistory(string ItemID, string PartyID)
        {
		    // Both IDs must be non-empty Guids. ItemID is tested first, so a request with both
		    // invalid reports ItemID.
		    if (LANRERIAConvert.ToGuid(ItemID) == Guid.Empty)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: ItemID"));
            }
	    
            else if (LANRERIAConvert.ToGuid(PartyID) == Guid.Empty)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: PartyID"));
            }
        
            LANRERIAServiceRetObject objRet = new LANRERIAServiceRetObject(LANRERIAServiceError.None, "Error");

            try
            {
                APIExtendedData authData = APIExtendedData.GetExtendedData(objRet);

                if (authData == null) 
                {
                    return FWUtilityFunction.ReturnWithQuery(objRet);
                
                }

                string ErrorMsg = "";
                // The query returns every measurement stored for this party on
                // POSEtAlterationDetail rows whose garment type matches the item's. There is no
                // DISTINCT or grouping, so a point measured several times comes back once per
                // stored row.
                DataSet dsValidLookup = FWDataFunctions.GetMiscData(" Select PointOfMeasurementID, Measurement " +
                                                                    " from POSEtAlterationDetail " +
                                                                    " where GarmentTypeID = (Select GarmentTypeID From MstItem Where ID = '" + ItemID + "') " +
                                                                    " And PartyID = '" + PartyID + "' " + 

                                                                    "", authData.db_name, out ErrorMsg);

                if (!string.IsNullOrWhiteSpace(ErrorMsg))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.None, ErrorMsg));
                }
            
                else if (LANRERIAValidateData.IsNotValidDataSet(dsValidLookup))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.RecordsNotFound, ""));
                }

                // As in GetMeasurement, the first table goes into JsonDataTableExtn. A missing or
                // empty result has already returned RecordsNotFound.
                objRet.JsonDataTableExtn = LANRERIAConvert.DataTableToJSon(dsValidLookup.Tables[0]);

                return LANRERIAWebGenericFunction.ReturnOK(objRet);
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.None, "API: GetMeasurementFromHistory: " + ex.Message));
            }
        }

        public LANRERIAServiceRetObject SaveBankStatement(string BankGLID, List<BankStatement> lstStatement)
        {
            string ErrMsg = "";

            // Only a null list is rejected here. An empty list passes through and ends at the
            // nothing-to-upload message, without calling SetData.
            if (lstStatement == null)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: lstStatement"));
            }

            LANRERIAServiceRetObject objRet = new LANRERIAServiceRetObject(LANRERIAServiceError.None, "Error");

            try
            {
                APIExtendedData authData = APIExtendedData.GetExtendedData(objRet);

                if (authData == null) 
                {
                    return FWUtilityFunction.ReturnWithQuery(objRet);
                }

                // This finds the earliest and latest TxnDate already logged for this bank. A null
                // BankGLID becomes an empty string, and single quotes are doubled before the value
                // is placed in the SQL text.
                DataSet dsExistingStatement = FWDataFunctions.GetMiscData(
                     "Select Min(TxnDate) as MinDate, Max(TxnDate) as MaxDate From LogBankStatement Where BankID = '" + (BankGLID ?? "").Replace("'", "''") + "'",
                     authData.db_name, out ErrMsg);

                if (!string.IsNullOrWhiteSpace(ErrMsg))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.None, ErrMsg));
                }
                // Both bounds start at DBMinimumDate, which stands for no stored statement. They
                // are overwritten only when the aggregate query returns a valid dataset.
                DateTime MinDate = LANRERIAConvert.DBMinimumDate;
                DateTime MaxDate = LANRERIAConvert.DBMinimumDate;
                if (!LANRERIAValidateData.IsNotValidDataSet(dsExistingStatement))
                {
                    MinDate = LANRERIAConvert.ToDateTime(dsExistingStatement.Tables[0].Rows[0]["MinDate"]);
                    MaxDate = LANRERIAConvert.ToDateTime(dsExistingStatement.Tables[0].Rows[0]["MaxDate"]);
                }

                List<SetDataInfo> lstSetDataInfo = new List<SetDataInfo>();

                // Each incoming row passes three filters before it is queued: a parsable date, a
                // non-zero amount, and a date outside the span already stored.
                foreach (BankStatement statement in lstStatement)
                {
                    // A txn_date that converts to DBMinimumDate is treated as unparsable, and the
                    // row is dropped.
                    DateTime txnDate = LANRERIAConvert.ToDateTimeFromString(statement.txn_date);

                    if (txnDate == LANRERIAConvert.DBMinimumDate)
                    {
                        continue;
                    }

                    //If amount is zero
                    if (LANRERIAConvert.ToDouble(statement.amount) == 0)
                    {
                        // Any amount that converts to 0 is skipped, for example "0" or "0.00".
                        continue;
                    }

                    //Check for date range
                    if (MinDate != LANRERIAConvert.DBMinimumDate && (txnDate >= MinDate && txnDate <= MaxDate))
                    {
                        // The bounds are inclusive. If stored rows span 1 March to 31 March, an
                        // incoming row dated 15 March or 31 March is skipped and one dated 1 April
                        // is queued. Only the stored bounds are compared, not individual
                        // transactions.
                        continue;
                    }

                    // There are eleven positional parameters, with a fresh Guid per row as its ID.
                    // value_date is passed as received, but TxnDate uses the parsed txnDate.
                    // debit_credit is typed Decimal and amount is typed Money.
                    lstSetDataInfo.Add(new SetDataInfo(DatabaseType.Mandatory, FCADBQueries.LANRERIASetQuerySubType.SaveBankStatement, new QueryParamML[]
                    {
                        new QueryParamML(ParamTypeML.Unicode, Guid.NewGuid()),
						new QueryParamML(ParamTypeML.Unicode, authData.division_id),
						new QueryParamML(ParamTypeML.Unicode, BankGLID),
						new QueryParamML(ParamTypeML.Date, statement.value_date),
						new QueryParamML(ParamTypeML.Money, statement.amount),

						new QueryParamML(ParamTypeML.Decimal, statement.debit_credit),
						new QueryParamML(ParamTypeML.String, statement.cheque_no),
						new QueryParamML(ParamTypeML.Date, txnDate),

						new QueryParamML(ParamTypeML.String, statement.remark),
						new QueryParamML(ParamTypeML.String, statement.trans_id),
						new QueryParamML(ParamTypeML.String, statement.type)
                    }));
                }

                // When every row was filtered out, SetData is skipped and the message is returned
                // with no error code.
                if (lstSetDataInfo.Count == 0)
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.None, "Noting To Upload"));
                }

                // All queued inserts go to SetData in a single call, in the order the statement
                // rows arrived.
                return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(authData, lstSetDataInfo));
            }
            catch (Exception ex) 
            {
                // Unlike the read methods, this message carries no API name prefix.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.None, ex.Message));
            }
        }

        public LANRERIAServiceRetObject SaveBankReconciliation(LANRERIABankRecoClearingDateType ClearingDateType, List<LANRERIABankReconciliationInfo> lstInfo)
        {
            if (lstInfo == null)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: lstInfo"));
            }

            LANRERIAServiceRetObject objRet = new LANRERIAServiceRetObject(LANRERIAServiceError.None, "Error");

            try
            {
                APIExtendedData authData = APIExtendedData.GetExtendedData(objRet);

                if (authData == null) 
                {
                    return FWUtilityFunction.ReturnWithQuery(objRet);
                }

                List<SetDataInfo> lstSetDataInfo = new List<SetDataInfo>();

                // With FromBankStatement, each entry links transaction_id to statement_id through
                // SaveBankReconciliationByStatement. Any other clearing type queues
                // ClearBankReconciliationByStatement with statement_id only, and transaction_id is
                // not sent.
                if (ClearingDateType == LANRERIABankRecoClearingDateType.FromBankStatement)
                {
                    foreach (var info in lstInfo)
                    {
                        lstSetDataInfo.Add(new SetDataInfo(DatabaseType.Mandatory, FCADBQueries.LANRERIASetQuerySubType.SaveBankReconciliationByStatement, new QueryParamML[]
                        {
                            new QueryParamML(ParamTypeML.Unicode, info.transaction_id),
                            new QueryParamML(ParamTypeML.Unicode, info.statement_id)
                        }));
                    }
                }
                else
                {
                    foreach (var info in lstInfo)
                    {
                        lstSetDataInfo.Add(new SetDataInfo(DatabaseType.Mandatory, FCADBQueries.LANRERIASetQuerySubType.ClearBankReconciliationByStatement, new QueryParamML[]
                        {
                            new QueryParamML(ParamTypeML.Unicode, info.statement_id)
                        }));
                    }

                }

                // This is reached only when lstInfo is empty, because each entry adds exactly one
                // query.
                if (lstSetDataInfo.Count == 0)
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.None, "Noting To Save"));
                }

                return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(authData, lstSetDataInfo));
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.None, ex.Message));
            }
        }

        public LANRERIAServiceRetObject SaveItemBarcode(string ItemID, List<LANRERIAItemBarcodeInfo> lstInfo)
        {
            if (lstInfo == null)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: lstInfo"));
            }

            LANRERIAServiceRetObject objRet = new LANRERIAServiceRetObject(LANRERIAServiceError.None, "Error");

            try
            {
                APIExtendedData authData = APIExtendedData.GetExtendedData(objRet);

                if (authData == null) 
                {
                    return FWUtilityFunction.ReturnWithQuery(objRet);
                }

                // The delete for the item is queued before the inserts. The list reaches SetData
                // in that order, so the submitted barcodes replace the item's existing set. An
                // empty lstInfo queues only the delete, which clears the item's barcodes.
                List<SetDataInfo> lstSetDataInfo = new List<SetDataInfo>();

                //Delete
                lstSetDataInfo.Add(new SetDataInfo(DatabaseType.Mandatory, FCADBQueries.LANRERIASetQuerySubType.DeleteMstItemBarcode, new QueryParamML[]
                {
                    new QueryParamML(ParamTypeML.Unicode, ItemID)
                }));

                //Save
                foreach (var info in lstInfo)
                {
                    // Each barcode row gets a new Guid. qty is sent typed as Money.
                    lstSetDataInfo.Add(new SetDataInfo(DatabaseType.Mandatory, FCADBQueries.LANRERIASetQuerySubType.SaveMstItemBarcode, new QueryParamML[]
                    {
                        new QueryParamML(ParamTypeML.Unicode, Guid.NewGuid()),
                        new QueryParamML(ParamTypeML.Unicode, ItemID),
                        new QueryParamML(ParamTypeML.String, info.barcode),
                        new QueryParamML(ParamTypeML.Money, info.qty),
                    }));
                }

                if (lstSetDataInfo.Count == 0)
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.None, "Noting To Save"));
                }

                return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(authData, lstSetDataInfo));
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.None, ex.Message));
            }
        }

        public LANRERIAServiceRetObject SaveUpdate_POSTenderHandover(LANRERIAWebTenderHandoverInfo info)
        {
            if (info == null)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info"));
            }

            LANRERIAServiceRetObject objRet = new LANRERIAServiceRetObject(LANRERIAServiceError.None, "Error");

            try
            {
                APIExtendedData authData = APIExtendedData.GetExtendedData(objRet);

                if (authData == null) 
                {
                    return FWUtilityFunction.ReturnWithQuery(objRet);
                }

                // The day's handovers for the branch are deleted by branch and VDate, then the
                // non-zero rows are inserted. Resubmitting the same branch and date therefore
                // replaces the earlier entries. The delete does not take the division into
                // account, while the inserts do store it.
                List<SetDataInfo> lstSetDataInfo = new List<SetDataInfo>();

                //Delete
                lstSetDataInfo.Add(new SetDataInfo(DatabaseType.Mandatory, FCADBQueries.LANRERIASetQuerySubType.DeletePOSPOSEtTenderHandover, new QueryParamML[]
                {
                    new QueryParamML(ParamTypeML.Unicode, info.CommonInfo.Branch.id),
                    new QueryParamML(ParamTypeML.Date, info.CommonInfo.VDate)
                }));

                //Save
                foreach (var Detail in info.Detail)
                {
                    // A tender with a zero handover gets no row. Because the delete still runs, a
                    // resubmission that zeroes a tender removes its earlier entry.
                    if (Detail.Handover == 0)
                    {
                        continue;
                    }

                    // VType is stored as the enum's integer value via GetHashCode. CommonInfo.ID
                    // is the last parameter. The tender, GL, SL and bank IDs come from each detail
                    // line.
                    lstSetDataInfo.Add(new SetDataInfo(DatabaseType.Mandatory, FCADBQueries.LANRERIASetQuerySubType.SavePOSEtTenderHandover, new QueryParamML[]
                    {
                        new QueryParamML(ParamTypeML.Unicode, Guid.NewGuid()),
                        new QueryParamML(ParamTypeML.Unicode, info.CommonInfo.Division.id),
                        new QueryParamML(ParamTypeML.Unicode, info.CommonInfo.Branch.id),
                        new QueryParamML(ParamTypeML.Date, info.CommonInfo.VDate),
                        new QueryParamML(ParamTypeML.Decimal, info.CommonInfo.VType.GetHashCode()),

                        new QueryParamML(ParamTypeML.Unicode, Detail.Tender.id),
                        new QueryParamML(ParamTypeML.Unicode, Detail.PostingGL.id),
                        new QueryParamML(ParamTypeML.Unicode, Detail.PostingSL.id),
                        new QueryParamML(ParamTypeML.Money, Detail.Handover),

                        new QueryParamML(ParamTypeML.Unicode, Detail.Bank.id),
                        new QueryParamML(ParamTypeML.String, Detail.Remark),
                        new QueryParamML(ParamTypeML.Unicode, info.CommonInfo.ID),
                    }));
                }

                // There is no empty-list check here, because the delete query is always queued.
                return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(authData, lstSetDataInfo));
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.None, ex.Message));
            }
        }
        
        #region Garmero

        /// <summary>
        /// No input check or authData lookup happens in these wrappers. FWGarmero's result is
        /// returned as is, without passing through ReturnWithQuery.
        /// </summary>
        public LANRERIAServiceRetObject SaveUpdate_PurchaseOrderGarmero(string UserName, string Password, string api_key, LANRERIAWebGarmeroPurchaseOrderInfo info)
        {
            return FWGarmero.SaveUpdate_PurchaseOrderGarmero(UserName, Password, api_key, info);
        }

        public LANRERIAServiceRetObject SaveUpdate_PurchaseGRNGarmero(string UserName, string Password, string api_key, LANRERIAWebGarmeroPurchaseGRNInfo info)
        {
            return FWGarmero.SaveUpdate_PurchaseGRNGarmero(UserName, Password, api_key, info);
        }

        public LANRERIAServiceRetObject SaveUpdate_GarmeroToGarmero(string UserName, string Password, string api_key, LANRERIAWebGarmeroToGarmeroInfo info)
        {
            return FWGarmero.SaveUpdate_GarmeroToGarmero(UserName, Password, api_key, info);
        }

        /// <summary>
        /// The financial year bounds are passed on as strings, and parsing them is left to
        /// FWGarmero.
        /// </summary>
        public LANRERIAServiceRetObject AutoImportGarmero(string UserName, string Password, string api_key, string fin_start_date, string fin_end_date)
        {
            return FWGarmero.AutoImportGarmero(UserName, Password, api_key, fin_start_date, fin_end_date);
        }

        /// <summary>
        /// Like AutoImportGarmero, this passes the financial year bounds to FWGarmero as unparsed
        /// strings.
        /// </summary>
        public LANRERIAServiceRetObject AutoImportExcelVRP(string UserName, string Password, string api_key, string fin_start_date, string fin_end_date)
        {
            return FWGarmero.AutoImportExcelVRP(UserName, Password, api_key, fin_start_date, fin_end_date);
        }
	   
        /// <summary>
        /// The dispatch info object is passed through unchecked, so any null handling is up to
        /// FWGarmero.
        /// </summary>
        public LANRERIAServiceRetObject SaveUpdate_DispatchToERPGarmero(string UserName, string Password, string api_key, LANRERIAWebGarmeroDispatchToERPInfo info)
        {
            return FWGarmero.SaveUpdate_DispatchToERPGarmero(UserName, Password, api_key, info);
        }

        /// <summary>
        /// The return info object is forwarded the same way as the other Garmero calls.
        /// </summary>
        public LANRERIAServiceRetObject SaveUpdate_ReturnToGarmero(string UserName, string Password, string api_key, LANRERIAWebReturnToGarmeroInfo info)
        {
            return FWGarmero.SaveUpdate_ReturnToGarmero(UserName, Password, api_key, info);
        }

        #endregion Garmero
    }
}
