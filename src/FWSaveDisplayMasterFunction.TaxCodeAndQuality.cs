/*
 * Builds the database commands that save several master records (tax codes, specifications, item
 * quality parameters, quality parameter templates, cash discounts and per-item rates) and reads a
 * tax code back from a query result. Most save methods follow the same path: a null check,
 * validation, an authorization step, then serializing the input into CommonInfo.DisplayJSON. After
 * that they queue positional SetDataInfo commands in a local list and pass it to
 * LANRERIAWebSaveDisplayCommonFunction.SaveMaster. An exception inside the try becomes a
 * GeneralError result through FWUtilityFunction.ReturnWithQuery. SaveForItem only appends commands
 * to a list the caller owns and runs nothing itself. Display_TaxCode reports failure through a
 * null return plus an out error string.
 */
using System;
using System.Data;
using System.Collections.Generic;

using LANRERIAIntUtility;

namespace SyreZa
{
    static partial class FWSaveDisplayMasterFunction
    {
        /// <summary>
        /// Appends one SaveMstRate command for each string in arrCritRateOthers to the caller's
        /// lstSetData and executes nothing; the caller must pass the list to a save routine. An
        /// empty array adds nothing, and duplicate strings add duplicate commands. Every parameter
        /// is positional, so adding, removing or reordering entries must match the query text
        /// exactly.
        /// </summary>
        private static void SaveForItem(List<SetDataInfo> lstSetData, LANRERIAWebRateMasterInfo info, String ItemID, String ItemSubID, String UPCID, LANRERIAWebRateDetailInfo Detail, string[] arrCritRateOthers)
        {
            // The zero-rate skip applies only when RateOption is None. For example, with
            // RateOption None, Rate 0 and MRP 0, no rows are queued, while Rate 0 and MRP 10
            // queues rows. With any other option, rows are queued even when both values are 0.
            if (info.RateOption == RateOthers.None)
            {
                if (Detail.Rate == 0 && Detail.MRP == 0)
                    return;
            }
            // Each string is sent as an Int parameter, so it must hold text the query layer can
            // read as an integer.
            foreach (string strShowOnAccessMenuID in arrCritRateOthers)
            {
                // Sub ID and UPC ID are stored as Guid.Empty text when they equal ItemID. With
                // ItemID "A" and ItemSubID "A", the empty GUID is written; with ItemSubID "B", "B"
                // is written. The == comparison is ordinal and case-sensitive, so IDs that differ
                // only in letter case are written as given. The three Double zeros and the null
                // Guids are fixed values sent with every row.
                lstSetData.Add(new SetDataInfo(DatabaseType.Mst, FCADBQueries.LANRERIASetQuerySubType.SaveMstRate,
                                                new QueryParamML[]
                                                {
                                                    new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID),
                                                    new QueryParamML(ParamTypeML.Int, strShowOnAccessMenuID),
                                                    new QueryParamML(ParamTypeML.Guid, null),
                                                    new QueryParamML(ParamTypeML.Guid, null),
                                                    new QueryParamML(ParamTypeML.Guid, ItemID),
                                                    new QueryParamML(ParamTypeML.Guid, (ItemID==ItemSubID ? Guid.Empty.ToString() : ItemSubID)),
                                                    new QueryParamML(ParamTypeML.Guid, (ItemID==UPCID ? Guid.Empty.ToString() : UPCID)),
                                                    new QueryParamML(ParamTypeML.Double, Detail.Rate),
                                                    new QueryParamML(ParamTypeML.Double, Detail.MRP),
                                                    new QueryParamML(ParamTypeML.Double, Detail.Misc1),
                                                    new QueryParamML(ParamTypeML.Double, Detail.Misc2),
                                                    new QueryParamML(ParamTypeML.Double, Detail.Misc3),
                                                    new QueryParamML(ParamTypeML.Double, Detail.Misc4),
                                                    new QueryParamML(ParamTypeML.Double, Detail.Misc5),
                                                    new QueryParamML(ParamTypeML.Double, Detail.Misc6),
                                                    new QueryParamML(ParamTypeML.Double, Detail.Misc7),
                                                    new QueryParamML(ParamTypeML.Double, Detail.Misc8),
                                                    new QueryParamML(ParamTypeML.Double, Detail.Misc9),
                                                    new QueryParamML(ParamTypeML.Double, Detail.Misc10),
                                                    new QueryParamML(ParamTypeML.Double, Detail.Discount1),
                                                    new QueryParamML(ParamTypeML.Double, Detail.Discount2),
                                                    new QueryParamML(ParamTypeML.Double, Detail.PromotionDiscount1),
                                                    new QueryParamML(ParamTypeML.Double, Detail.CardDiscount),
                                                    new QueryParamML(ParamTypeML.Guid, info.Currency.id),
                                                    new QueryParamML(ParamTypeML.Double, Detail.MiscRate),
                                                    new QueryParamML(ParamTypeML.Double, Detail.MarginalRate),
                                                    new QueryParamML(ParamTypeML.Double, 0),
                                                    new QueryParamML(ParamTypeML.Double, 0),
                                                    new QueryParamML(ParamTypeML.Double, 0),
                                                    new QueryParamML(ParamTypeML.Double, Detail.TCS),
                                                    new QueryParamML(ParamTypeML.Double, Detail.MinRate),
                                                    new QueryParamML(ParamTypeML.Guid, null),
                                                }
                                            ));
            }
        }

        /// <summary>
        /// Saves a tax code in a fixed order: validate, set the authorization requirement,
        /// serialize, queue one SaveMstTaxCode command, run SaveMaster, then clear the static
        /// tax-code data for this ID if the save succeeded. No master number is assigned here, so
        /// Code.CombineVoucherNumber is written as the caller supplied it.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_TaxCode(APIExtendedData apiData, LANRERIAWebTaxCodeMasterInfo info)
        {
            // The null check sits outside the try and returns InvalidInput directly, without
            // ReturnWithQuery.
            if (info == null)
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");

            // This GeneralError default is replaced by the validation result before any later
            // return reads it.
            LANRERIAServiceRetObject returnObject = new LANRERIAServiceRetObject(LANRERIAServiceError.GeneralError, "Error");
            List<SetDataInfo> lstSetData = new List<SetDataInfo>();
            String strErrorInfo = String.Empty;

            try
            {
                // A failed validation result is returned unchanged, before any command is queued.
                returnObject = LANRERIAWebDocumentValidation.ValidateTaxCodeMaster(apiData, info);
                if(returnObject.ReturnCode != LANRERIAServiceError.NoError)
                    return returnObject;

                LANRERIAWebVoucherAuthorizationInfo authInfo = info.InputFor_VoucherAuthorizationInfo();
                // SetMasterAuthRequirement reports problems only through the out string. Any
                // non-whitespace text stops the save with an Error result before the command list
                // is built, and authInfo is reused later by SaveMaster.
                LANRERIAWebAuthorization.SetMasterAuthRequirement(apiData, authInfo, info.CommonInfo, out strErrorInfo);
                if (!String.IsNullOrWhiteSpace(strErrorInfo))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, strErrorInfo));

                // DisplayJSON is taken after validation and the authorization call, so it reflects
                // info as it stands after those steps and before SaveMaster runs.
                info.CommonInfo.DisplayJSON = LANRERIAConvert.ClassToJson(info);

                // All parameters are positional and include many fixed zeros, empty strings and
                // null Guids that the query expects in these slots. MasterType is sent as its
                // GetHashCode value. The GL/SL id pairs run input, output, then reverse charge,
                // each as CGST, SGST, IGST, and must stay in that order. BondedExpHouseRate is
                // last.
                lstSetData.Add(new SetDataInfo(DatabaseType.Mst, FCADBQueries.LANRERIASetQuerySubType.SaveMstTaxCode,
                               new QueryParamML[]
                    {
                        new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID),
                        new QueryParamML(ParamTypeML.Text, info.CommonInfo.Name),
                        new QueryParamML(ParamTypeML.Text, info.CommonInfo.Code.CombineVoucherNumber),
                        new QueryParamML(ParamTypeML.Int, info.CommonInfo.Inactive ? 1 : 0),

                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, info.TaxRate),

                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Text, ""),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Text, ""),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Guid, null),
                        new QueryParamML(ParamTypeML.Guid, null),
                        new QueryParamML(ParamTypeML.Double, 0),
                        new QueryParamML(ParamTypeML.Text, ""),
                        new QueryParamML(ParamTypeML.Int, info.CommonInfo.MasterType.GetHashCode()),
                        new QueryParamML(ParamTypeML.Int, 1),
                        new QueryParamML(ParamTypeML.Text, ""),
                        new QueryParamML(ParamTypeML.Double, 0),

                        new QueryParamML(ParamTypeML.Guid, info.InputCGST_GL.id),
                        new QueryParamML(ParamTypeML.Guid, info.InputCGST_SL.id),
                        new QueryParamML(ParamTypeML.Double, info.CGST_Rate),

                        new QueryParamML(ParamTypeML.Guid, info.InputSGST_GL.id),
                        new QueryParamML(ParamTypeML.Guid, info.InputSGST_SL.id),
                        new QueryParamML(ParamTypeML.Double, info.SGST_Rate),

                        new QueryParamML(ParamTypeML.Guid, info.InputIGST_GL.id),
                        new QueryParamML(ParamTypeML.Guid, info.InputIGST_SL.id),

                        new QueryParamML(ParamTypeML.Guid, info.OutputCGST_GL.id),
                        new QueryParamML(ParamTypeML.Guid, info.OutputCGST_SL.id),
                        new QueryParamML(ParamTypeML.Guid, info.OutputSGST_GL.id),
                        new QueryParamML(ParamTypeML.Guid, info.OutputSGST_SL.id),
                        new QueryParamML(ParamTypeML.Guid, info.OutputIGST_GL.id),
                        new QueryParamML(ParamTypeML.Guid, info.OutputIGST_SL.id),

                        new QueryParamML(ParamTypeML.Guid, info.RevChargeCGST_GL.id),
                        new QueryParamML(ParamTypeML.Guid, info.RevChargeCGST_SL.id),
                        new QueryParamML(ParamTypeML.Guid, info.RevChargeSGST_GL.id),
                        new QueryParamML(ParamTypeML.Guid, info.RevChargeSGST_SL.id),
                        new QueryParamML(ParamTypeML.Guid, info.RevChargeIGST_GL.id),
                        new QueryParamML(ParamTypeML.Guid, info.RevChargeIGST_SL.id),

                        new QueryParamML(ParamTypeML.Double, info.BondedExpHouseRate),
                    }));

                // The static tax-code entry for this ID is cleared only when SaveMaster returns
                // NoError; after a failed save it is left as it was.
                returnObject = LANRERIAWebSaveDisplayCommonFunction.SaveMaster(apiData, info.CommonInfo, authInfo, lstSetData);
                if(returnObject.ReturnCode == LANRERIAServiceError.NoError)
                    LANRERIAWebServiceStaticData.ClearTaxcodeMasterInfo(info.CommonInfo.ID);

                return returnObject;
            }
            catch (Exception ex) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.GeneralError, ex.Message)); }
        }

        /// <summary>
        /// Reads one tax code by ID. It returns null with strErrorInfo set when the query reports
        /// an error or an exception is thrown. It also returns null, with whatever text GetData
        /// left in strErrorInfo, when the dataset fails IsNotValidDataSet. Callers must check the
        /// return value for null and not rely only on strErrorInfo.
        /// </summary>
        internal static LANRERIAWebTaxCodeMasterInfo Display_TaxCode(APIExtendedData apiData, String ID, out String strErrorInfo)
        {
            strErrorInfo = String.Empty;

            try
            {
                // The ID is passed as the single query argument in an object array. The two
                // boolean arguments are passed to GetData as they stand.
                DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayMstGSTTaxCode, apiData.db_name, new Object[] { ID }, false, out strErrorInfo, true);
                if (!String.IsNullOrWhiteSpace(strErrorInfo)) return null;
                // This check runs before Rows[0] is read, so any dataset that reaches the next
                // lines has passed LANRERIAValidateData's test.
                if (LANRERIAValidateData.IsNotValidDataSet(ds)) return null;

                LANRERIAWebTaxCodeMasterInfo info = new LANRERIAWebTaxCodeMasterInfo();

                // Header fields and every ledger account are read from the first row only. Each
                // row that holds a calculation is added to CalculationDetail.
                DataRow dr = ds.Tables[0].Rows[0];
                info.CommonInfo.Code.CombineVoucherNumber = LANRERIAConvert.ToString(dr["Code"]);
                info.CommonInfo.Name = LANRERIAConvert.ToString(dr["Name"]);
                // MasterType is set to the tax-code menu value rather than read from the row.
                info.CommonInfo.MasterType = LANRERIAMenuMaster.frm_TaxCode_Master;
                info.CommonInfo.Inactive = LANRERIAConvert.ToBoolean(dr["Inactive"]);

                info.TaxRate = LANRERIAConvert.ToDouble(dr["TaxRate"]);
                info.BondedExpHouseRate = LANRERIAConvert.ToDouble(dr["BondedExpHouseRate"]);

                info.InputCGST_GL.SetValue(LANRERIAConvert.ToString(dr["InputCGSTGLID"]), LANRERIAConvert.ToString(dr["InputCGSTGLName"]));
                info.InputCGST_SL.SetValue(LANRERIAConvert.ToString(dr["InputCGSTSLID"]), LANRERIAConvert.ToString(dr["InputCGSTSLName"]));
                info.CGST_Rate = LANRERIAConvert.ToDouble(dr["CGSTRate"]);

                info.InputSGST_GL.SetValue(LANRERIAConvert.ToString(dr["InputSGSTGLID"]), LANRERIAConvert.ToString(dr["InputSGSTGLName"]));
                info.InputSGST_SL.SetValue(LANRERIAConvert.ToString(dr["InputSGSTSLID"]), LANRERIAConvert.ToString(dr["InputSGSTSLName"]));
                info.SGST_Rate = LANRERIAConvert.ToDouble(dr["SGSTRate"]);

                info.InputIGST_GL.SetValue(LANRERIAConvert.ToString(dr["InputIGSTGLID"]), LANRERIAConvert.ToString(dr["InputIGSTGLName"]));
                info.InputIGST_SL.SetValue(LANRERIAConvert.ToString(dr["InputIGSTSLID"]), LANRERIAConvert.ToString(dr["InputIGSTSLName"]));

                info.OutputCGST_GL.SetValue(LANRERIAConvert.ToString(dr["OutputCGSTGLID"]), LANRERIAConvert.ToString(dr["OutputCGSTGLName"]));
                info.OutputCGST_SL.SetValue(LANRERIAConvert.ToString(dr["OutputCGSTSLID"]), LANRERIAConvert.ToString(dr["OutputCGSTSLName"]));

                info.OutputSGST_GL.SetValue(LANRERIAConvert.ToString(dr["OutputSGSTGLID"]), LANRERIAConvert.ToString(dr["OutputSGSTGLName"]));
                info.OutputSGST_SL.SetValue(LANRERIAConvert.ToString(dr["OutputSGSTSLID"]), LANRERIAConvert.ToString(dr["OutputSGSTSLName"]));

                info.OutputIGST_GL.SetValue(LANRERIAConvert.ToString(dr["OutputIGSTGLID"]), LANRERIAConvert.ToString(dr["OutputIGSTGLName"]));
                info.OutputIGST_SL.SetValue(LANRERIAConvert.ToString(dr["OutputIGSTSLID"]), LANRERIAConvert.ToString(dr["OutputIGSTSLName"]));

                info.RevChargeCGST_GL.SetValue(LANRERIAConvert.ToString(dr["RevChargeCGSTGLID"]), LANRERIAConvert.ToString(dr["RevChargeCGSTGLName"]));
                info.RevChargeCGST_SL.SetValue(LANRERIAConvert.ToString(dr["RevChargeCGSTSLID"]), LANRERIAConvert.ToString(dr["RevChargeCGSTSLName"]));

                info.RevChargeSGST_GL.SetValue(LANRERIAConvert.ToString(dr["RevChargeSGSTGLID"]), LANRERIAConvert.ToString(dr["RevChargeSGSTGLName"]));
                info.RevChargeSGST_SL.SetValue(LANRERIAConvert.ToString(dr["RevChargeSGSTSLID"]), LANRERIAConvert.ToString(dr["RevChargeSGSTSLName"]));

                info.RevChargeIGST_GL.SetValue(LANRERIAConvert.ToString(dr["RevChargeIGSTGLID"]), LANRERIAConvert.ToString(dr["RevChargeIGSTGLName"]));
                info.RevChargeIGST_SL.SetValue(LANRERIAConvert.ToString(dr["RevChargeIGSTSLID"]), LANRERIAConvert.ToString(dr["RevChargeIGSTSLName"]));

                // The loop starts from the same first row used for the header, so that row's
                // calculation is included too. With three rows whose Calculation values are "A",
                // blank and "B", two details are added. The cast to the enum does no range check,
                // so an integer with no named member is stored as it is.
                foreach (DataRow SRows in ds.Tables[0].Rows)
                {
                    LANRERIAWebTaxCodeMasterCalculationDetail detail = new LANRERIAWebTaxCodeMasterCalculationDetail();
                    detail.ApplicableIn = (LANRERIABillSetupDocumentType)LANRERIAConvert.ToInt32(SRows["CalApplicableIn"]);
                    detail.Calculation = LANRERIAConvert.ToString(SRows["Calculation"]);
                    detail.Division.id = LANRERIAConvert.ToString(SRows["DivisionID"]);
                    // Whitespace-only Calculation text counts as empty, so such rows are dropped
                    // even if they carry a division.
                    if (!String.IsNullOrWhiteSpace(detail.Calculation))
                        info.CalculationDetail.Add(detail);
                }

                return info;
            }
            catch (Exception ex) { strErrorInfo = ex.Message; return null; }
        }
        
        /// <summary>
        /// Saves a specification. Unlike the tax-code save, it assigns a master number through
        /// SetMasterNumber after validation and before authorization. It then queues one
        /// SaveMstSpecification command and returns SaveMaster's result directly; no static data is
        /// cleared afterwards.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_SpecificationMaster(APIExtendedData apiData, LANRERIAWebSpecificationMasterInfo info)
        {
            if (info == null)
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");
            

            LANRERIAServiceRetObject returnObject = new LANRERIAServiceRetObject(LANRERIAServiceError.GeneralError, "Error");
            List<SetDataInfo> lstSetData = new List<SetDataInfo>();
            String strErrorInfo = String.Empty;

            try
            {
                returnObject = LANRERIAWebDocumentValidation.ValidateSpecificationMaster(apiData, info);
                if (returnObject.ReturnCode != LANRERIAServiceError.NoError)
                    return returnObject;

                // SetMasterNumber receives info.CommonInfo.Code and runs before the command is
                // built. Code.CombineVoucherNumber, Code.Prefix and Code.Num are therefore read
                // after it, and a failed result stops the save unchanged.
                returnObject = LANRERIAWebVoucherNumberingSystem.SetMasterNumber(apiData, info.InputFor_GetMasterNumber(), info.CommonInfo.Code);
                if (returnObject.ReturnCode != LANRERIAServiceError.NoError)
                    return returnObject;

                LANRERIAWebVoucherAuthorizationInfo authInfo = info.InputFor_VoucherAuthorizationInfo();
                // As in the tax-code save, error text from the authorization call aborts before
                // DisplayJSON is set or any command is queued.
                LANRERIAWebAuthorization.SetMasterAuthRequirement(apiData, authInfo, info.CommonInfo, out strErrorInfo);
                if (!String.IsNullOrWhiteSpace(strErrorInfo))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, strErrorInfo));

                info.CommonInfo.DisplayJSON = LANRERIAConvert.ClassToJson(info);

                // Twelve positional parameters: ID, name, code, FLName, the inactive flag as 1 or
                // 0, and the MasterType hash value. Then come the code prefix and number, the
                // description, and the specification type, item and operation ids.
                lstSetData.Add(new SetDataInfo(DatabaseType.Mst, FCADBQueries.LANRERIASetQuerySubType.SaveMstSpecification,
                               new QueryParamML[]
                    {
                        new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID),
                        new QueryParamML(ParamTypeML.Text, info.CommonInfo.Name),
                        new QueryParamML(ParamTypeML.Text, info.CommonInfo.Code.CombineVoucherNumber),
                        new QueryParamML(ParamTypeML.Text, info.CommonInfo.FLName),
                        new QueryParamML(ParamTypeML.Int, info.CommonInfo.Inactive ? 1 : 0),
                        new QueryParamML(ParamTypeML.Int, info.CommonInfo.MasterType.GetHashCode()),
                        new QueryParamML(ParamTypeML.Text, info.CommonInfo.Code.Prefix),
                        new QueryParamML(ParamTypeML.Int, info.CommonInfo.Code.Num),
                        new QueryParamML(ParamTypeML.Text, info.Description),

                        new QueryParamML(ParamTypeML.Guid, info.SpecificationType.id),
                        new QueryParamML(ParamTypeML.Guid, info.Item.id),
                        new QueryParamML(ParamTypeML.Guid, info.Operation.id),
                    }));

                return LANRERIAWebSaveDisplayCommonFunction.SaveMaster(apiData, info.CommonInfo, authInfo, lstSetData);
            }
            catch (Exception ex) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.GeneralError, ex.Message)); }
        }
        
        /// <summary>
        /// Saves an item quality parameter. After validation it builds authInfo and passes it
        /// straight to SaveMaster; SetMasterAuthRequirement is not called, so authorization errors
        /// are not checked at this point. One SaveMstQualityParameter command is queued.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_ItemQualityParameterMaster(APIExtendedData apiData, LANRERIAWebItemQualityParameterMasterInfo info)
        {
            if (info == null)
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");


            LANRERIAServiceRetObject returnObject = new LANRERIAServiceRetObject(LANRERIAServiceError.GeneralError, "Error");
            List<SetDataInfo> lstSetData = new List<SetDataInfo>();
            String strErrorInfo = String.Empty;

            try
            {
                returnObject = LANRERIAWebDocumentValidation.ValidateItemQualityParameterMaster(apiData, info);
                if (returnObject.ReturnCode != LANRERIAServiceError.NoError)
                    return returnObject;

                LANRERIAWebVoucherAuthorizationInfo authInfo = info.InputFor_VoucherAuthorizationInfo();

                info.CommonInfo.DisplayJSON = LANRERIAConvert.ClassToJson(info);

                // ParameterType is sent as its GetHashCode value and Unit as its id, after the
                // five common header values.
                lstSetData.Add(new SetDataInfo(DatabaseType.Mst, FCADBQueries.LANRERIASetQuerySubType.SaveMstQualityParameter,
                               new QueryParamML[]
                    {
                        new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID),
                        new QueryParamML(ParamTypeML.Text, info.CommonInfo.Name),
                        new QueryParamML(ParamTypeML.Text, info.CommonInfo.Code.CombineVoucherNumber),
                        new QueryParamML(ParamTypeML.Int, info.CommonInfo.Inactive ? 1 : 0),
                        new QueryParamML(ParamTypeML.Int, info.CommonInfo.MasterType.GetHashCode()),

                        new QueryParamML(ParamTypeML.Int, info.ParameterType.GetHashCode()),
                        new QueryParamML(ParamTypeML.Guid, info.Unit.id),
                    }));

                return LANRERIAWebSaveDisplayCommonFunction.SaveMaster(apiData, info.CommonInfo, authInfo, lstSetData);
            }
            catch (Exception ex) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.GeneralError, ex.Message)); }
        }
        
        /// <summary>
        /// Saves a quality parameter template as one row per parameter, with the header fields
        /// repeated on every row.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_ItemQualityParameterTemplate(APIExtendedData apiData, LANRERIAWebItemQualityParameterTemplateInfo info)
        {
            if (info == null)
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");


            LANRERIAServiceRetObject returnObject = new LANRERIAServiceRetObject(LANRERIAServiceError.GeneralError, "Error");
            List<SetDataInfo> lstSetData = new List<SetDataInfo>();
            String strErrorInfo = String.Empty;

            try
            {
                returnObject = LANRERIAWebDocumentValidation.ValidateItemQualityParameterTemplate(apiData, info);
                if (returnObject.ReturnCode != LANRERIAServiceError.NoError)
                    return returnObject;

                LANRERIAWebVoucherAuthorizationInfo authInfo = info.InputFor_VoucherAuthorizationInfo();

                info.CommonInfo.DisplayJSON = LANRERIAConvert.ClassToJson(info);

                // When editing (NewMode false), a delete command for this ID is queued before the
                // save commands, so SaveMaster runs it first and the new rows replace the old
                // ones. Editing with three parameters queues four commands. A new template with an
                // empty ParameterList queues none.
                if (!info.CommonInfo.NewMode)
                { lstSetData.Add(new SetDataInfo(DatabaseType.Mst, FCADBQueries.LANRERIASetQuerySubType.DeleteMstQualityParameterTemplate, new QueryParamML[] { 
                        new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID) })); }
                // Each entry in ParameterList adds one row keyed by the template ID and the
                // parameter's id. Duplicate parameters add duplicate rows.
                foreach (IDName p in info.ParameterList)
                { lstSetData.Add(new SetDataInfo(DatabaseType.Mst, FCADBQueries.LANRERIASetQuerySubType.SaveMstQualityParameterTemplate,
                               new QueryParamML[]
                    {
                        new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID),
                        new QueryParamML(ParamTypeML.Text, info.CommonInfo.Name),
                        new QueryParamML(ParamTypeML.Text, info.CommonInfo.Code.CombineVoucherNumber),
                        new QueryParamML(ParamTypeML.Int, info.CommonInfo.Inactive ? 1 : 0),
                        new QueryParamML(ParamTypeML.Int, info.CommonInfo.MasterType.GetHashCode()),

                        new QueryParamML(ParamTypeML.Guid, p.id),
                    }));
                }

                return LANRERIAWebSaveDisplayCommonFunction.SaveMaster(apiData, info.CommonInfo, authInfo, lstSetData);
            }
            catch (Exception ex) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.GeneralError, ex.Message)); }
        }
        
        /// <summary>
        /// Saves cash discount slabs with a delete-then-insert pattern. There is no validation, no
        /// authorization step and no DisplayJSON, and SaveMaster receives null for the
        /// authorization info. SetDefaultValuesAndCleanData runs before the try, so an exception
        /// from it reaches the caller instead of becoming a GeneralError result.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_CashDiscountMaster(APIExtendedData apiData, LANRERIAWebCashDiscountMasterInfo info)
        {
            if (info == null)
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");


            info.SetDefaultValuesAndCleanData();

            LANRERIAServiceRetObject returnObject = new LANRERIAServiceRetObject(LANRERIAServiceError.GeneralError, "Error");
            List<SetDataInfo> lstSetData = new List<SetDataInfo>();
            String strErrorInfo = String.Empty;

            try
            {
                // The delete is queued even for a new record, and it comes before the inserts so
                // existing slabs for this ID are removed first. With an empty Detail list, only
                // the delete runs.
                lstSetData.Add(new SetDataInfo(DatabaseType.Mst, FCADBQueries.LANRERIASetQuerySubType.DeleteMstCashDiscount, new QueryParamML[] { 
                    new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID) }));

                // Each detail row gets a fresh Guid.NewGuid() row ID, so every save writes new row
                // IDs. Two slabs, for example up to 10 days at 2% and up to 30 days at 1%, produce
                // one delete plus two inserts.
                foreach (LANRERIAWebCashDiscountDetail CDD in info.Detail)
                {
                    // The header code here comes from info.Code, not CommonInfo.Code. MasterType
                    // is the fixed cash-discount menu value's hash, and DiscountOn is cast to int.
                    // The zeros and empty string are fixed values in their positional slots.
                    lstSetData.Add(new SetDataInfo(DatabaseType.Mst, FCADBQueries.LANRERIASetQuerySubType.SaveMstCashDiscount,
                               new QueryParamML[]
                    {
                        // header
                        new QueryParamML(ParamTypeML.Guid, Guid.NewGuid()),
                        new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID),
                        new QueryParamML(ParamTypeML.Text, info.CommonInfo.Name),
                        new QueryParamML(ParamTypeML.Text, info.Code), 
                        
                        // detail
                        new QueryParamML(ParamTypeML.Int, CDD.UptoDays),
                        new QueryParamML(ParamTypeML.Double, CDD.DiscountPercentage),
                        new QueryParamML(ParamTypeML.Text, info.CommonInfo.FLName),
                        new QueryParamML(ParamTypeML.Int, 0),
                        new QueryParamML(ParamTypeML.Int, LANRERIAMenuMaster.frm_CashDiscount_Master.GetHashCode()),
                        new QueryParamML(ParamTypeML.Text, string.Empty),
                        new QueryParamML(ParamTypeML.Int, 0),
                        new QueryParamML(ParamTypeML.Int, (int)info.DiscountOn),
                    }));
                }

                return LANRERIAWebSaveDisplayCommonFunction.SaveMaster(apiData, info.CommonInfo, null, lstSetData);
            }
            catch (Exception ex) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.GeneralError, ex.Message)); }
        }
    }
}
