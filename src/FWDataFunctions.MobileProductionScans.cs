/*
 * Saves mobile production scan vouchers for four stations: assembling, finishing and packaging,
 * box weighment, and box QC testing. Each method follows the same order. It rejects null input,
 * loads the company division setup, runs the station's validation, and sets authorization on
 * CommonInfo. It then stores a JSON copy of the whole input in CommonInfo.DisplayJSON and collects
 * MySQL write commands in a list. That list goes to SaveVoucher in a single final call, so an
 * early return queues nothing. Finishing and weighment also look up an execution-order serial row
 * by the finished serial number, and a TRC flag adds a rejection record.
 */
using static SyreZa.FCADBQueries;
using LANRERIAIntUtility;
using System;
using System.Collections.Generic;
using System.Data;

namespace SyreZa
{
    internal static partial class FWDataFunctions
    {
        /// <summary>
        /// Saves one assembling scan: one insert per entry in info.Detail, plus a TRC record when
        /// the handset asks for transfer. Of the four methods, only this one assigns a voucher
        /// number before authorization.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_MobProductionAssembling(APIExtendedData apiData, LANRERIAWebMobProductionAssembling info)
        {
            // This check comes before the try block, so a null info returns InvalidInput instead
            // of reaching the catch with a NullReferenceException message.
            if (info == null)
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");

            // This placeholder is replaced by the validation result before any path returns it, so
            // its text is never sent back as it stands.
            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");

            // Commands are only collected here and run together by SaveVoucher at the end. Any
            // return before that leaves the database untouched by this method.
            List<SetDataInfo> lstSetQuery = new List<SetDataInfo>();
            // This one variable receives the out messages of several calls. Each call writes it
            // afresh, so the check after a call reflects only that call.
            string strRetMsg = string.Empty;

            try
            {
                //get current company division info 
                FCANCompanyDivisionSetup companyDivisionInfo = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strRetMsg);
                // Failure is signalled by text, not by the return value: any non-blank message
                // aborts with that message as an Error result.
                if (!String.IsNullOrWhiteSpace(strRetMsg))
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, strRetMsg);

                #region validations
                // Validation runs before voucher numbering and authorization, so invalid input
                // stops before either is asked for.
                ret = LANRERIAWebDocumentValidation.ValidateMobProductionAssembling(apiData, info);
                if (ret.ReturnCode != LANRERIAServiceError.Success)
                    return ret;


                #endregion

                //fill vno
                ret = LANRERIAWebVoucherNumberingSystem.SetVoucherNumber(apiData, info.InputFor_GetVoucherNumber(), info.CommonInfo.VNo);
                // Numbering is the step between validation and authorization. A non-Success code
                // from SetVoucherNumber is returned unchanged to the caller.
                if (ret.ReturnCode != LANRERIAServiceError.Success)
                    return ret;

                //auth
                LANRERIAWebVoucherAuthorizationInfo authDT = info.InputFor_VoucherAuthorizationInfo();

                // The same authDT instance is later handed to SaveVoucher, so whatever this call
                // records on it travels with the save. An error is reported only through
                // strRetMsg.
                LANRERIAWebAuthorization.SetVoucherAuthRequirementAndException(apiData, authDT, info.CommonInfo, info.InputFor_GetVoucherException(), out strRetMsg);
                if (!String.IsNullOrWhiteSpace(strRetMsg))
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, strRetMsg);
                // The whole info object, Detail list included, is serialized after the numbering
                // and authorization calls. Any change those calls made to info is therefore part
                // of the stored JSON.
                info.CommonInfo.DisplayJSON = LANRERIAConvert.ClassToJson(info);
                //save details
                foreach (LANRERIAWebMobProductionAssemblingDetail det in info.Detail)
                {
                    //set master insert query
                    lstSetQuery.Add(new SetDataInfo(DatabaseType.MySQL, LANRERIASetQuerySubType.SaveMobPrdEtAssembling,
                        new QueryParamML
                        (
                            ParamTypeML.Uuid, det.ID, 0)

                        , new QueryParamML(ParamTypeML.Uuid, info.CommonInfo.Branch.id, 0)
                        , new QueryParamML(ParamTypeML.Uuid, info.CommonInfo.Division.id, 0)
                        , new QueryParamML(ParamTypeML.Date, info.CommonInfo.VDate, 0)
                        , new QueryParamML(ParamTypeML.Integer, (int)info.CommonInfo.VType, 0)
                        , new QueryParamML(ParamTypeML.Uuid, info.ProdOrder.id, 0)
                        , new QueryParamML(ParamTypeML.Uuid, info.ProdOrderDet.id, 0)

                        , new QueryParamML(ParamTypeML.Text, info.SerialNo, 0)

                        , new QueryParamML(ParamTypeML.Uuid, det.Item.id, 0)

                        , new QueryParamML(ParamTypeML.Uuid, det.SubItem.id, 0)

                        , new QueryParamML(ParamTypeML.Text, det.ChildPartSerialNo, 0)
                        , new QueryParamML(ParamTypeML.Integer, det.Sequence, 0)
                        , new QueryParamML(ParamTypeML.Integer, det.ProcessComplete, 0)
                        , new QueryParamML(ParamTypeML.Uuid, info.ProdLine.id, 0)
                        , new QueryParamML(ParamTypeML.Uuid, info.ExecOrder.id, 0)
                        , new QueryParamML(ParamTypeML.DateTime, DateTime.Now, 0)
                        , new QueryParamML(ParamTypeML.Uuid, apiData.session_id, 0)
                        ));
                }

                // The TRC record is queued after all detail inserts, so it follows them in the
                // command list. The thirteen values must keep the order expected by
                // SaveMobPrdEtTRCRecords, which the QC method below shares.
                if (info.HandSetTransferToTRC)
                {
                    // The key is a new Guid on every call, so each save with the flag set adds a
                    // new TRC row instead of reusing the voucher or detail IDs.
                    lstSetQuery.Add(new SetDataInfo(DatabaseType.MySQL, LANRERIASetQuerySubType.SaveMobPrdEtTRCRecords,
                        new QueryParamML(ParamTypeML.Uuid, Guid.NewGuid(), 0)
                        , new QueryParamML(ParamTypeML.Uuid, info.CommonInfo.Branch.id, 0)
                        , new QueryParamML(ParamTypeML.Uuid, info.CommonInfo.Division.id, 0)
                        , new QueryParamML(ParamTypeML.Date, info.CommonInfo.VDate, 0)
                        , new QueryParamML(ParamTypeML.Integer, (int)info.CommonInfo.VType, 0)
                        , new QueryParamML(ParamTypeML.Uuid, info.ProdOrder.id, 0)
                        , new QueryParamML(ParamTypeML.Uuid, info.ProdOrderDet.id, 0)
                        , new QueryParamML(ParamTypeML.Text, info.SerialNo, 0)
                        , new QueryParamML(ParamTypeML.Text, "Failed From Assembling", 0)
                        , new QueryParamML(ParamTypeML.Uuid, LANRERIAGuidConstants.DefMobPrdOperation_Assembling.ToString(), 0)
                        , new QueryParamML(ParamTypeML.Uuid, info.ExecOrder.id, 0)
                        , new QueryParamML(ParamTypeML.Uuid, info.ProdLine.id, 0)
                        , new QueryParamML(ParamTypeML.DateTime, DateTime.Now, 0)
                        ));
                }
                //prepare return object
                return LANRERIAWebSaveDisplayCommonFunction.SaveVoucher(apiData, info.CommonInfo, authDT, lstSetQuery, true);
            }
            catch (Exception ex)
            {
                // Only the exception message is returned. An exception thrown before SaveVoucher
                // leaves the collected commands unsent.
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message);
            }
        }

        /// <summary>
        /// Saves a finishing and packaging scan: one insert per entry in ScanNow, each carrying the
        /// execution-order serial ID found for FinishSerialNo. No voucher number is assigned here.
        /// With the TRC flag set, it also queues a TRC record and a status update for one packaging
        /// detail.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_MobProductionFinishingAndPackaging(APIExtendedData apiData, LANRERIAWebMobProductionFinishingAndPackaging info)
        {
            // The null check sits outside the try block, so a missing info gives InvalidInput and
            // never reaches the generic error path.
            if (info == null)
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");

            // Validation overwrites this value before any return can use it.
            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");

            // Inserts, the TRC record and the status update are all collected here and run only by
            // SaveVoucher at the end.
            List<SetDataInfo> lstSetQuery = new List<SetDataInfo>();
            string strRetMsg = string.Empty;

            try
            {
                //get current company division info 
                FCANCompanyDivisionSetup companyDivisionInfo = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strRetMsg);
                // A non-blank message from the division setup lookup aborts the save with that
                // text.
                if (!String.IsNullOrWhiteSpace(strRetMsg))
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, strRetMsg);

                #region validations
                // Station-specific validation. Any code other than Success is returned unchanged.
                ret = LANRERIAWebDocumentValidation.ValidateMobProductionFinishingAndPackaging(apiData, info);
                if (ret.ReturnCode != LANRERIAServiceError.Success)
                    return ret;
                #endregion

                // This authDT is passed to both the authorization call and SaveVoucher, so the two
                // see the same object.
                LANRERIAWebVoucherAuthorizationInfo authDT = info.InputFor_VoucherAuthorizationInfo();

                LANRERIAWebAuthorization.SetVoucherAuthRequirementAndException(apiData, authDT, info.CommonInfo, info.InputFor_GetVoucherException(), out strRetMsg);
                if (!String.IsNullOrWhiteSpace(strRetMsg))
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, strRetMsg);
                // The snapshot includes both ScanNow and AlreadyScanned, because the whole info
                // object is serialized.
                info.CommonInfo.DisplayJSON = LANRERIAConvert.ClassToJson(info);
                //save details
                foreach (LANRERIAWebMobProductionFinishingAndPackagingDetail det in info.ScanNow)
                {
                    // Reset for each detail. When the lookup finds no row, the detail is saved
                    // with Guid.Empty in the serial-detail column.
                    Guid GuidCombinedSerailNo = Guid.Empty;

                    // A null FinishSerialNo is swapped for an empty string before escaping. The
                    // text depends only on info, so every pass of the loop builds the same query.
                    string sqlQuery = "Select VID as ID from MobPrdEtExecutionOrderSerialNoDetail Where CombinedSerialNo = '" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(info.FinishSerialNo ?? string.Empty) + "'";
                    // The returned DataSet is used only if IsValidDataSet accepts it. The out
                    // message is written into the shared strRetMsg.
                    DataSet ds = GetMiscData(sqlQuery, apiData.db_name, out strRetMsg, true);
                    if (LANRERIAValidateData.IsValidDataSet(ds))
                    {
                        // The first row of the first table wins. If two rows share the
                        // CombinedSerialNo, only the first VID is stored.
                        GuidCombinedSerailNo = LANRERIAConvert.ToGuid(ds.Tables[0].Rows[0]["ID"]);
                    }

                    //set master insert query
                    lstSetQuery.Add(new SetDataInfo(DatabaseType.MySQL, LANRERIASetQuerySubType.SaveMobPrdEtFinishingAndPackaging,
                        new QueryParamML(ParamTypeML.Uuid, det.ID, 0)
                        , new QueryParamML(ParamTypeML.Uuid, info.CommonInfo.Branch.id, 0)
                        , new QueryParamML(ParamTypeML.Uuid, info.CommonInfo.Division.id, 0)
                        , new QueryParamML(ParamTypeML.Date, info.CommonInfo.VDate, 0)
                        , new QueryParamML(ParamTypeML.Integer, (int)info.CommonInfo.VType, 0)
                        , new QueryParamML(ParamTypeML.Uuid, info.ProdOrder.id, 0)
                        , new QueryParamML(ParamTypeML.Uuid, info.ProdOrderDet.id, 0)
                        , new QueryParamML(ParamTypeML.Text, info.FinishSerialNo, 0)

                        , new QueryParamML(ParamTypeML.Uuid, det.Item.id, 0)

                        , new QueryParamML(ParamTypeML.Uuid, det.SubItem.id, 0)

                        , new QueryParamML(ParamTypeML.Text, det.ChildPartSerialNo, 0)
                        , new QueryParamML(ParamTypeML.Integer, det.Seq, 0)
                        , new QueryParamML(ParamTypeML.Integer, det.LastStep, 0)
                        , new QueryParamML(ParamTypeML.Uuid, info.ProdLineID.id, 0)
                        , new QueryParamML(ParamTypeML.Uuid, info.ExecOrder.id, 0)
                        , new QueryParamML(ParamTypeML.Uuid, GuidCombinedSerailNo, 0)
                        , new QueryParamML(ParamTypeML.DateTime, DateTime.Now, 0)
                        , new QueryParamML(ParamTypeML.Uuid, info.ProdLineID.id, 0)
                        , new QueryParamML(ParamTypeML.Uuid, apiData.session_id, 0)
                        , new QueryParamML(ParamTypeML.Uuid, Guid.Empty, 0)
                        ));
                }

                // With the flag set, this queues a TRC record with the packaging operation
                // constant, followed by at most one status update. Both come after the per-detail
                // inserts.
                if (info.HandSetTransferToTRC)
                {
                    // The key is a new Guid, so repeated saves each add a separate TRC row. The
                    // parameter order matches the assembling TRC insert.
                    lstSetQuery.Add(new SetDataInfo(DatabaseType.MySQL, LANRERIASetQuerySubType.SaveMobPrdEtTRCRecords,
                        new QueryParamML(ParamTypeML.Uuid, Guid.NewGuid(), 0)
                        , new QueryParamML(ParamTypeML.Uuid, info.CommonInfo.Branch.id, 0)
                        , new QueryParamML(ParamTypeML.Uuid, info.CommonInfo.Division.id, 0)
                        , new QueryParamML(ParamTypeML.Date, info.CommonInfo.VDate, 0)
                        , new QueryParamML(ParamTypeML.Integer, (int)info.CommonInfo.VType, 0)
                        , new QueryParamML(ParamTypeML.Uuid, info.ProdOrder.id, 0)
                        , new QueryParamML(ParamTypeML.Uuid, info.ProdOrderDet.id, 0)
                        , new QueryParamML(ParamTypeML.Text, info.FinishSerialNo, 0)
                        , new QueryParamML(ParamTypeML.Text, "Failed From Finishing and Packaging", 0)
                        , new QueryParamML(ParamTypeML.Uuid, LANRERIAGuidConstants.DefMobPrdOperation_Packaging.ToString(), 0)
                        , new QueryParamML(ParamTypeML.Uuid, info.ExecOrder.id, 0)
                        , new QueryParamML(ParamTypeML.Uuid, info.ProdLineID.id, 0)
                        , new QueryParamML(ParamTypeML.DateTime, DateTime.Now, 0)
                        ));

                    // ScanNow is preferred over AlreadyScanned. For example, if ScanNow has 0
                    // entries and AlreadyScanned has 3, the third AlreadyScanned entry is the one
                    // updated below.
                    List<LANRERIAWebMobProductionFinishingAndPackagingDetail> lstDet = new List<LANRERIAWebMobProductionFinishingAndPackagingDetail>();
                    // If ScanNow were null, the foreach above would already have thrown, and the
                    // catch would have turned that into an Error result.
                    if (info.ScanNow.Count > 0)
                        lstDet = info.ScanNow;
                    else if (info.AlreadyScanned.Count > 0)
                        lstDet = info.AlreadyScanned;

                    if (lstDet != null && lstDet.Count > 0)
                    {
                        // Only the last detail of the chosen list has its packaging row marked as
                        // sent to TRC (item, execution order and finished serial).
                        LANRERIAWebMobProductionFinishingAndPackagingDetail det = lstDet[lstDet.Count - 1];
                        // A null last entry is skipped, so no status update is queued, but the TRC
                        // record above still is.
                        if (det != null)
                        {
                            // The row is matched by item, execution order and finished serial
                            // number. This update is queued after the TRC insert, so it follows it
                            // in the command list.
                            lstSetQuery.Add(new SetDataInfo(DatabaseType.MySQL, LANRERIASetQuerySubType.UpdateMobPrdEtFinishingAndPackagingTRCStatus,
                                new QueryParamML(ParamTypeML.Uuid, det.Item.id, 0)
                                , new QueryParamML(ParamTypeML.Uuid, info.ExecOrder.id, 0)
                                , new QueryParamML(ParamTypeML.Text, info.FinishSerialNo, 0)
                                ));
                        }
                    }

                }
                //prepare return object
                return LANRERIAWebSaveDisplayCommonFunction.SaveVoucher(apiData, info.CommonInfo, authDT, lstSetQuery, true);
            }
            catch (Exception ex)
            {
                // Exceptions become an Error result carrying the exception message.
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message);
            }
        }

    
        /// <summary>
        /// Saves one box weighment per voucher. It writes a single row keyed by CommonInfo.ID, not
        /// one per detail, and carries the looked-up execution-order serial ID. No voucher number
        /// or TRC record is produced.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_MobProductionBoxWeighment(APIExtendedData apiData, LANRERIAWebMobProductionBoxWeighmentInfo info)
        {
            // The null check runs outside the try, giving an InvalidInput result.
            if (info == null)
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");

            // Validation replaces this value before any return uses it.
            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");

            // This method queues exactly one command here, which SaveVoucher then runs.
            List<SetDataInfo> lstSetQuery = new List<SetDataInfo>();
            string strRetMsg = string.Empty;

            try
            {
                //get current company division info 
                FCANCompanyDivisionSetup companyDivisionInfo = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strRetMsg);
                // A non-blank message from the setup lookup ends the save with that message.
                if (!String.IsNullOrWhiteSpace(strRetMsg))
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, strRetMsg);

                #region validations
                // A non-Success validation result is returned unchanged.
                ret = LANRERIAWebDocumentValidation.ValidateMobProductionBoxWeighment(apiData, info);
                if (ret.ReturnCode != LANRERIAServiceError.Success)
                    return ret;

                #endregion

                //auth
                LANRERIAWebVoucherAuthorizationInfo authDT = info.InputFor_VoucherAuthorizationInfo();

                // An authorization error is reported only through strRetMsg, and a non-blank value
                // aborts the save.
                LANRERIAWebAuthorization.SetVoucherAuthRequirementAndException(apiData, authDT, info.CommonInfo, info.InputFor_GetVoucherException(), out strRetMsg);
                if (!String.IsNullOrWhiteSpace(strRetMsg))
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, strRetMsg);
                // The snapshot is stored on CommonInfo before the command is built.
                info.CommonInfo.DisplayJSON = LANRERIAConvert.ClassToJson(info);
                // If the lookup below finds nothing, the weighment row stores Guid.Empty for the
                // serial-detail reference.
                Guid GuidCombinedSerailNo = Guid.Empty;

                // This is the same lookup as in finishing: a null serial becomes an empty string
                // before escaping.
                string sqlQuery = "Select VID as ID from MobPrdEtExecutionOrderSerialNoDetail Where CombinedSerialNo = '" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(info.FinishSerialNo ?? string.Empty) + "'";
                DataSet ds = GetMiscData(sqlQuery, apiData.db_name, out strRetMsg, true);
                // When no valid DataSet comes back, the Guid stays Empty.
                if (LANRERIAValidateData.IsValidDataSet(ds))
                {
                    // Only the first matching row's VID is used.
                    GuidCombinedSerailNo = LANRERIAConvert.ToGuid(ds.Tables[0].Rows[0]["ID"]);
                }

                // This flag chooses between the normal weighment insert and the reject insert
                // below.
                bool b_IsBoxFail = false;

                // Weight is sent as Numeric, and the row key is CommonInfo.ID, so each voucher
                // produces a single weighment row.
                if (!b_IsBoxFail)
                {
                    // The fourteen values must stay in this order to match the
                    // SaveMobPrdEtBoxWeighment query.
                    lstSetQuery.Add(new SetDataInfo(DatabaseType.MySQL, LANRERIASetQuerySubType.SaveMobPrdEtBoxWeighment,
                        new QueryParamML(ParamTypeML.Uuid, info.CommonInfo.ID, 0)
                        , new QueryParamML(ParamTypeML.Uuid, info.CommonInfo.Branch.id, 0)
                        , new QueryParamML(ParamTypeML.Uuid, info.CommonInfo.Division.id, 0)
                        , new QueryParamML(ParamTypeML.Date, info.CommonInfo.VDate, 0)
                        , new QueryParamML(ParamTypeML.Integer, (int)info.CommonInfo.VType, 0)
                        , new QueryParamML(ParamTypeML.Uuid, info.ProdOrder.id, 0)
                        , new QueryParamML(ParamTypeML.Uuid, info.ProdOrderDet.id, 0)
                        , new QueryParamML(ParamTypeML.Text, info.FinishSerialNo, 0)
                        , new QueryParamML(ParamTypeML.Uuid, info.ProdLineID.id, 0)
                        , new QueryParamML(ParamTypeML.Numeric, info.Weight, 0)
                        , new QueryParamML(ParamTypeML.Uuid, info.ExecOrder.id, 0)
                           , new QueryParamML(ParamTypeML.Uuid, GuidCombinedSerailNo, 0)
                           , new QueryParamML(ParamTypeML.DateTime, DateTime.Now, 0)
                        , new QueryParamML(ParamTypeML.Uuid, apiData.session_id, 0)                    
                        )); 
                }
                else {
                    // The reject command takes the same fourteen values in the same order as the
                    // normal insert. The two query definitions therefore have to accept identical
                    // parameter lists.
                    lstSetQuery.Add(new SetDataInfo(DatabaseType.MySQL, LANRERIASetQuerySubType.SaveMobPrdEtBoxWeighmentReject,
                        new QueryParamML(ParamTypeML.Uuid, info.CommonInfo.ID, 0)
                        , new QueryParamML(ParamTypeML.Uuid, info.CommonInfo.Branch.id, 0)
                        , new QueryParamML(ParamTypeML.Uuid, info.CommonInfo.Division.id, 0)
                        , new QueryParamML(ParamTypeML.Date, info.CommonInfo.VDate, 0)
                        , new QueryParamML(ParamTypeML.Integer, (int)info.CommonInfo.VType, 0)
                        , new QueryParamML(ParamTypeML.Uuid, info.ProdOrder.id, 0)
                        , new QueryParamML(ParamTypeML.Uuid, info.ProdOrderDet.id, 0)
                        , new QueryParamML(ParamTypeML.Text, info.FinishSerialNo, 0)
                        , new QueryParamML(ParamTypeML.Uuid, info.ProdLineID.id, 0)
                        , new QueryParamML(ParamTypeML.Numeric, info.Weight, 0)
                        , new QueryParamML(ParamTypeML.Uuid, info.ExecOrder.id, 0)
                           , new QueryParamML(ParamTypeML.Uuid, GuidCombinedSerailNo,0)
                           , new QueryParamML(ParamTypeML.DateTime, DateTime.Now, 0)
                        , new QueryParamML(ParamTypeML.Uuid, apiData.session_id, 0)                        
                        )); 
                }  
                //prepare return object
                return LANRERIAWebSaveDisplayCommonFunction.SaveVoucher(apiData, info.CommonInfo, authDT, lstSetQuery, true);
            }
            catch (Exception ex)
            {
                // Exceptions become an Error result with the exception message.
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message);
            }
        }


        /// <summary>
        /// Saves a box QC test result as one TRC record keyed by CommonInfo.ID. This method does no
        /// serial lookup, has no detail loop and never consults a transfer flag. Its inputs come
        /// from the ProductionOrder, ProductionOrderDetail, ExecutionOrder and ProductionLine
        /// properties rather than the short-named ones used above.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_MobProductionBoxQCTestingInfo(APIExtendedData apiData, LANRERIAWebMobProductionBOXQCTestingInfo info)
        {
            // Outside the try block, a null info returns InvalidInput directly.
            if (info == null)
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");

            // This is overwritten by the validation result before any return.
            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");

            // This list receives exactly one command in this method.
            List<SetDataInfo> lstSetQuery = new List<SetDataInfo>();
            string strRetMsg = string.Empty;

            try
            {
                //get current company division info 
                FCANCompanyDivisionSetup companyDivisionInfo = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strRetMsg);
                // A non-blank setup message stops the save.
                if (!String.IsNullOrWhiteSpace(strRetMsg))
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, strRetMsg);

                #region validations
                // Validation failures are passed back unchanged.
                ret = LANRERIAWebDocumentValidation.ValidateMobProductionBoxQCTestingInfo(apiData, info);
                if (ret.ReturnCode != LANRERIAServiceError.Success)
                    return ret;

                #endregion

                //auth
                LANRERIAWebVoucherAuthorizationInfo authDT = info.InputFor_VoucherAuthorizationInfo();

                // The authorization message is checked right after the call, and a non-blank value
                // aborts before anything is queued.
                LANRERIAWebAuthorization.SetVoucherAuthRequirementAndException(apiData, authDT, info.CommonInfo, info.InputFor_GetVoucherException(), out strRetMsg);
                if (!String.IsNullOrWhiteSpace(strRetMsg))
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, strRetMsg);

                // The JSON snapshot is taken just before the single TRC command is built.
                info.CommonInfo.DisplayJSON = LANRERIAConvert.ClassToJson(info);
                // This uses the same thirteen-value order as the TRC inserts in assembling and
                // packaging. Here the key is the voucher's own ID and the operation value is null.
                lstSetQuery.Add(new SetDataInfo(DatabaseType.MySQL, LANRERIASetQuerySubType.SaveMobPrdEtTRCRecords,
                    new QueryParamML(ParamTypeML.Uuid, info.CommonInfo.ID, 0)
                    , new QueryParamML(ParamTypeML.Uuid, info.CommonInfo.Branch.id, 0)
                    , new QueryParamML(ParamTypeML.Uuid, info.CommonInfo.Division.id, 0)
                    , new QueryParamML(ParamTypeML.Date, info.CommonInfo.VDate, 0)
                    , new QueryParamML(ParamTypeML.Integer, (int)info.CommonInfo.VType, 0)
                    , new QueryParamML(ParamTypeML.Uuid, info.ProductionOrder.id, 0)
                    , new QueryParamML(ParamTypeML.Uuid, info.ProductionOrderDetail.id, 0)
                    , new QueryParamML(ParamTypeML.Text, info.FinishSerialNo, 0)
                    , new QueryParamML(ParamTypeML.Text, "Failed From BOX OQC", 0)
                    , new QueryParamML(ParamTypeML.Uuid, null, 0)
                    , new QueryParamML(ParamTypeML.Uuid, info.ExecutionOrder.id, 0)
                    , new QueryParamML(ParamTypeML.Uuid, info.ProductionLine.id, 0)
                    , new QueryParamML(ParamTypeML.DateTime, DateTime.Now, 0)
                    ));


                //prepare return object
                return LANRERIAWebSaveDisplayCommonFunction.SaveVoucher(apiData, info.CommonInfo, authDT, lstSetQuery, true);
            }
            catch (Exception ex)
            {
                // Any exception comes back as an Error result with its message.
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message);
            }
        }
    }
}
