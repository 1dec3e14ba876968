/*
 * Reads and writes a division's configuration: an integration JSON blob, the default GL mapping,
 * billing components per document type, report print settings and the payroll setup. Each write
 * builds a list of SetDataInfo commands and passes the whole list to
 * LANRERIAWebDataUtility.SetData in one call. The replace-style saves queue a delete ahead of
 * their inserts. Reads call LANRERIAWebDataUtility.GetData and turn DataSet rows into info
 * objects, decoding stored integers back into the same enums the saves wrote. Failures come back
 * as LANRERIAServiceRetObject results, except Display_BillingSetup, which returns null. Some saves
 * clear a cached copy in LANRERIAWebServiceStaticData, but only after SetData reports
 * SucessSaveData.
 */
using FCAIntUtility; using LANRERIAIntUtility;
using static SyreZa.FCADBQueries;
using System;
using System.Collections.Generic;
using System.Data;
using Integration;

namespace SyreZa
{
    internal static partial class FWConfigurationFunction
    {
        /// <summary>
        /// The integration JSON is stored per division, bank and integration type. Failures are
        /// returned as a result object rather than thrown.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_Integration_Config(APIExtendedData apiData, string bank_id, string user_id, AbIntegrationType IntType, string JSONData)
        {
            LANRERIAServiceRetObject returnObj = new LANRERIAServiceRetObject(LANRERIAServiceError.ServiceRetStatusFailure, "Error");
            List<SetDataInfo> setList = new List<SetDataInfo>();
            string strErrorInfo = string.Empty;

            // One command is queued with six positional parameters: division, bank, user, the
            // integration type number, the fixed key name from FCAICICI_Text.ConfigJson, and the
            // JSON text. JSONData is passed as given and is not parsed or checked here.
            try
            {
                // Enum GetHashCode yields the underlying integer value, so the enum is stored as
                // its number.
                setList.Add(new SetDataInfo(DatabaseType.Transaction, LANRERIASetQuerySubType.SaveIntegrationConfig, new QueryParamML[]{ new QueryParamML(ParamTypeML.String, apiData.division_id),
                                                                                                                                    new QueryParamML(ParamTypeML.String, bank_id),
                                                                                                                                    new QueryParamML(ParamTypeML.String, user_id),
                                                                                                                                    new QueryParamML(ParamTypeML.Integer, IntType.GetHashCode()),
                                                                                                                                    new QueryParamML(ParamTypeML.CharN, FCAICICI_Text.ConfigJson.ToString()),
                                                                                                                                    new QueryParamML(ParamTypeML.CharN, JSONData)
                }));

                // The SetData result goes straight back through ReturnWithQuery. Unlike the
                // default GL and billing saves, nothing is logged and no cache is cleared
                // afterwards.
                return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(apiData, setList));
            }
            catch (Exception ex)
            {
                // Exceptions from building the parameters or from SetData reach the caller only as
                // their message text inside a failure result.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.ServiceRetStatusFailure, ex.Message));
            }
        }

        /// <summary>
        /// Replaces the default GL mapping with info_list. A null list is rejected before any
        /// database work.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_DefaultGLSetup(APIExtendedData apiData, List<LANRERIAWebDefaultGLSetupInfo> info_list)
        {
            // Only null is rejected. An empty list passes, so the delete below still runs with no
            // inserts after it, and the saved mapping ends up empty.
            if (info_list == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info_list");
            }

            LANRERIAServiceRetObject returnObj = new LANRERIAServiceRetObject(LANRERIAServiceError.ServiceRetStatusFailure, "Error");
            List<SetDataInfo> setList = new List<SetDataInfo>();
            string strErrorInfo = string.Empty;
            // The division setup is read first because its Taxation.DefaultGLDivisionWise flag
            // decides how far the delete reaches. This call sits before the try block, so an
            // exception thrown here is not turned into a result object. A reported error ends the
            // method before any command is queued.
            FCANCompanyDivisionSetup divSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strErrorInfo);

            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.ServiceRetStatusFailure, strErrorInfo));
            }

            try
            {
                string whereDivisionClause = string.Empty;
                // If divSetup comes back null with no error message, this access throws and the
                // catch below returns a failure.
                if (divSetup.Taxation.DefaultGLDivisionWise == LANRERIAYesNo.Yes)
                {
                    whereDivisionClause = " And DivisionID = '" + LANRERIAConvert.ToString(apiData.division_id).Replace("'", "''") + "'";
                }
                // Existing default GL mappings are deleted before re-insert. When
                // DefaultGLDivisionWise is not Yes, the clause is empty and the delete is not
                // limited to the division. Single quotes are doubled because the id is spliced
                // into SQL text.
                setList.Add(new SetDataInfo(DatabaseType.Transaction, LANRERIASetQuerySubType.DeleteMapDefaultGLMapping, new QueryParamML[] { new QueryParamML(ParamTypeML.Unknown, whereDivisionClause) }));

                foreach (LANRERIAWebDefaultGLSetupInfo info in info_list)
                {
                    // Each row is normalised before its ids are read into the parameters.
                    info.SetDefaultValuesAndCleanData();

                    // Parameter order is fixed: two empty Guids, the GL id, the SL id, two more
                    // empty Guids, the GLType number and its enum name, then the division id. The
                    // division id is written on every row even when the mapping is not
                    // division-wise. Repeated GLType values in the list are not merged, so each
                    // one is queued as its own row.
                    setList.Add(new SetDataInfo(DatabaseType.Transaction, LANRERIASetQuerySubType.SaveDefaultGL, new QueryParamML[]{new QueryParamML(ParamTypeML.String, Guid.Empty),
                                                                                                                                    new QueryParamML(ParamTypeML.String, Guid.Empty),
                                                                                                                                    new QueryParamML(ParamTypeML.String, info.GL.id),
                                                                                                                                    new QueryParamML(ParamTypeML.String, info.SL.id),
                                                                                                                                    new QueryParamML(ParamTypeML.String, Guid.Empty),
                                                                                                                                    new QueryParamML(ParamTypeML.String, Guid.Empty),
                                                                                                                                    new QueryParamML(ParamTypeML.Integer, info.GLType.GetHashCode()),
                                                                                                                                    new QueryParamML(ParamTypeML.CharN, info.GLType.ToString()),
                                                                                                                                    new QueryParamML(ParamTypeML.String,apiData.division_id)
                                                                                                                                    
                    }));
                }

                // The delete and every insert go to SetData together in this one list, and the
                // result decides whether the log and cache steps run.
                returnObj = LANRERIAWebDataUtility.SetData(apiData, setList);
                // The change log and the cache clear happen only on a successful save. The log
                // call's error output is not checked, so a logging failure still returns success.
                if (returnObj.ReturnCode == LANRERIAServiceError.SucessSaveData)
                {

                    // The log entry stores the whole submitted list as JSON under the fixed
                    // document id and menu constant for this screen. It is serialised after the
                    // loop, so it shows the items as they stand after SetDefaultValuesAndCleanData
                    // ran on each one.
                    LANRERIAInputFor_NewEditDeleteLog nwEditDelInpt = new LANRERIAInputFor_NewEditDeleteLog();
                    nwEditDelInpt.CombineVoucherNumber = "Default GL Setup";
                    nwEditDelInpt.DisplayJSON = LANRERIAConvert.ClassToJson(info_list);
                    nwEditDelInpt.DivisionID = apiData.division_id;
                    // The log date is the server's local time at the moment of logging, not a
                    // value taken from the input.
                    nwEditDelInpt.VDate = LANRERIAConvert.ToDateTimeString(DateTime.Now);
                    nwEditDelInpt.VID = LANRERIAGuidConstants.Document_DefaultGLSetup.ToString();
                    nwEditDelInpt.VType = LANRERIAMenuMaster.ACCOUNTS_ME_DEFAULT_GL_SETUP;
                    LANRERIAWebSaveDisplayCommonFunction.SaveNewEditDeleteLog(apiData, nwEditDelInpt, 1, out strErrorInfo);
                    // The cached default accounts are cleared so later lookups see the new
                    // mapping.
                    LANRERIAWebServiceStaticData.ClearDefaultAccount();
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.SucessSaveData, ""));
                }
                else
                {
                    // strErrorInfo is still blank here, because the method only gets past the
                    // division lookup when it is blank. The message held in returnObj from SetData
                    // is not copied into this failure.
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.ServiceRetStatusFailure, strErrorInfo));
                }
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.ServiceRetStatusFailure, ex.Message));
            }
        }

        /// <summary>
        /// Builds the default GL list for display as JSON in JsonDataTable.
        /// </summary>
        internal static LANRERIAServiceRetObject Display_DefaultGLSetup(APIExtendedData apiData, LANRERIAYesNo DefaultGLDivisionWise)
        {
            string strErrorInfo = string.Empty;
            LANRERIAServiceRetObject returnObj = new LANRERIAServiceRetObject(LANRERIAServiceError.ServiceRetStatusFailure, "Error");

            try
            {
                // All LANRERIADefaultLedger values are joined as a comma list of their integer values.
                // For example, values 1, 2 and 3 give "1,2,3" after the trailing comma is removed.
                Array enumValues = Enum.GetValues(typeof(LANRERIADefaultLedger));
                string strEnums = string.Empty;
                foreach (LANRERIADefaultLedger val in enumValues)
                {
                    strEnums += val.GetHashCode() + ",";
                }
                // The trailing comma is cut by dropping the last character. If the enum had no
                // values, strEnums would be empty, Remove(-1) would throw, and the catch would
                // return a failure.
                strEnums = strEnums.Remove(strEnums.Length - 1);

                // Only general rows are kept here, meaning those with no ItemID and no
                // MapMasterID.
                string whereClause = " And MapItemGL.ItemID is null And MapItemGL.MapMasterID is null ";
                if (DefaultGLDivisionWise == LANRERIAYesNo.Yes)
                {
                    // The division filter comes from the caller's DefaultGLDivisionWise argument,
                    // not from the division setup that the save reads. A caller must pass the same
                    // setting the save used to see the rows it wrote.
                    whereClause += " And DivisionID = '" + LANRERIAConvert.ToString(apiData.division_id).Replace("'", "''") + "'";
                }

                // GetData receives strEnums and whereClause as its two query arguments. Its errors
                // are read from strErrorInfo right after the call.
                DataSet sourceData = LANRERIAWebDataUtility.GetData(LANRERIAGetQuerySubType.DisplayMapItemSPGL, apiData.db_name, new object[] { strEnums, whereClause }, false, out strErrorInfo, true);

                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.ServiceRetStatusFailure, strErrorInfo));
                }

                if (LANRERIAValidateData.IsNotValidDataSet(sourceData))
                {
                    // An empty result is reported as success with no JsonDataTable set, so callers
                    // must handle missing data.
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.SucessSaveData, ""));
                }

                // One entry is built per enum value, in enum order, so the list's length and order
                // come from LANRERIADefaultLedger and not from the stored rows. A stored row whose
                // Type matches no enum value never appears in the result.
                List<LANRERIAWebDefaultGLSetupInfo> GLList = new List<LANRERIAWebDefaultGLSetupInfo>();
                // The result holds one entry per enum value, even without a saved mapping. Those
                // entries keep default GL and SL values.
                foreach (LANRERIADefaultLedger glType in enumValues)
                {
                    LANRERIAWebDefaultGLSetupInfo info = new LANRERIAWebDefaultGLSetupInfo();
                    info.GLType = glType;
                    // The display name is looked up from resources by the enum member's name, not
                    // by its number.
                    info.GLTypeName = LANRERIAResourceUtility.GetStringValue("", glType.ToString(), "");

                    // When several rows share a Type, only the first one is used.
                    DataRow[] foundRows = sourceData.Tables[0].Select("Type = " + glType.GetHashCode());
                    // For example, for a ledger value whose integer is 4, the filter is "Type =
                    // 4". The GL and SL id/name pairs of the first matching row are then copied
                    // into the entry.
                    if (foundRows != null && foundRows.Length > 0)
                    {
                        info.GL.SetValue(LANRERIAConvert.ToString(foundRows[0]["GLID"]), LANRERIAConvert.ToString(foundRows[0]["GLName"]));
                        info.SL.SetValue(LANRERIAConvert.ToString(foundRows[0]["SLID"]), LANRERIAConvert.ToString(foundRows[0]["SLName"]));
                    }
                    GLList.Add(info);
                }

                // The serialised list rides on returnObj into ReturnOK. Entries without a stored
                // row still serialise, carrying the defaults the info constructor gave them.
                returnObj.JsonDataTable = LANRERIAConvert.ClassToJson(GLList);
                return LANRERIAWebGenericFunction.ReturnOK(returnObj);
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.ServiceRetStatusFailure, ex.Message));
            }
        }

        /// <summary>
        /// Reads the billing components for one document type, keyed by component index.
        /// </summary>
        internal static Dictionary<LANRERIAMiscCharges, FCANBillingSetupRow> Display_BillingSetup(APIExtendedData apiData, LANRERIABillSetupDocumentType DocumentType, out string strErrorInfo)
        {
            // strErrorInfo is assigned before the try, so the out parameter already holds a value
            // on every return path, the catch included.
            strErrorInfo = string.Empty;
            try
            {

                // The dictionary is keyed by ComponentIndex so a caller can fetch a component
                // directly. This means the stored rows must not repeat a component index.
                Dictionary<LANRERIAMiscCharges, FCANBillingSetupRow> data = new Dictionary<LANRERIAMiscCharges, FCANBillingSetupRow>();

                // The document type is matched by its integer enum value.
                DataSet sourceData = LANRERIAWebDataUtility.GetData(LANRERIAGetQuerySubType.DisplayBillingDetails, apiData.db_name, new object[] { apiData.division_id, " And ConBillingSetup.Type = " + DocumentType.GetHashCode() }, false, out strErrorInfo, true);
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    // Null means failure. After an exception strErrorInfo stays empty, so callers
                    // should test for null rather than for the message.
                    return null;
                }
                // An empty or invalid DataSet is not treated as an error. The method then returns
                // an empty dictionary, which callers can tell apart from the null failure result.
                if (!LANRERIAValidateData.IsNotValidDataSet(sourceData))
                {
                    foreach (DataRow row in sourceData.Tables[0].Rows)
                    {
                        FCANBillingSetupRow r = new FCANBillingSetupRow();
                        r.Description = LANRERIAConvert.ToString(row["Description"]);
                        r.Component = LANRERIAConvert.ToString(row["Component"]);
                        r.Alias = LANRERIAConvert.ToString(row["CompAlias"]);
                        // Integer columns are cast straight to their enums. A stored number with
                        // no matching enum member is kept as that number and is not rejected.
                        r.ComponentIndex = (LANRERIAMiscCharges)LANRERIAConvert.ToInt32(row["CompIndex"]);
                        r.RateMappingOn = (LANRERIABillSetupRateMapping)LANRERIAConvert.ToInt32(row["ItemWise"]);
                        r.RoundOff = (FCABillSetupRoundOff)LANRERIAConvert.ToInt32(row["RoundOff"]);
                        r.RateDecimal = (FCABillSetupRoundOff)LANRERIAConvert.ToInt32(row["RateDecimal"]);
                        r.DefaultRate = LANRERIAConvert.ToDouble(row["DefRate"]);
                        r.Calculation = LANRERIAConvert.ToString(row["Calculation"]);
                        r.AddDeduct = (LANRERIABillSetupAddDeduct)LANRERIAConvert.ToInt32(row["AddDeduct"]);
                        r.QtyAmount = (LANRERIAQuantityAmount)LANRERIAConvert.ToInt32(row["QtyAmt"]);
                        // Only the stored value 1 maps to true. Any other value maps to false.
                        r.InclusiveInRate = (LANRERIAConvert.ToInt32(row["InclusiveInRate"]) == 1) ? true : false;
                        r.SeperateLedger = (LANRERIAYesNo)LANRERIAConvert.ToInt32(row["SepLedger"]);
                        r.ApplyUserRights = (LANRERIAYesNo)LANRERIAConvert.ToInt32(row["UserWiseChange"]);
                        // Each ledger is rebuilt from an id column and a name column. The posting
                        // ledger and the capital goods ledger each read their own four columns.
                        r.PostingLedger.Ledger.SetValue(LANRERIAConvert.ToString(row["GLID"]), LANRERIAConvert.ToString(row["Ledger"]));
                        r.PostingLedger.Party_SubLedger.SetValue(LANRERIAConvert.ToString(row["SLID"]), LANRERIAConvert.ToString(row["SubLedger"]));
                        r.CapitalGoodsLedger.Ledger.SetValue(LANRERIAConvert.ToString(row["CapitalGoodsGLID"]), LANRERIAConvert.ToString(row["CapitalGoodsGLName"]));
                        r.CapitalGoodsLedger.Party_SubLedger.SetValue(LANRERIAConvert.ToString(row["CapitalGoodsSLID"]), LANRERIAConvert.ToString(row["CapitalGoodsSLName"]));
                        // Dictionary.Add throws on a duplicate CompIndex, and the catch below then
                        // returns null for the whole setup.
                        data.Add(r.ComponentIndex, r);

                    }
                }
                // Reached on success, holding one entry per stored row, or none when the query
                // returned no usable data.
                return data;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Replaces the billing setup for one document type in the current division.
        /// </summary>
        internal static LANRERIAServiceRetObject Save_BillingSetup(LANRERIABillSetupDocumentType DocumentType, List<FCANBillingSetupRow> setup)
        {
            // Only null is rejected. An empty list still deletes this document type's rows for the
            // division and inserts nothing.
            if (setup == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: setup");
            }
            LANRERIAServiceRetObject returnObj = new LANRERIAServiceRetObject(LANRERIAServiceError.ServiceRetStatusFailure, "Error");

            try
            {
                // When no extended data is available, returnObj is returned as the failure result.
                APIExtendedData apiData = APIExtendedData.GetExtendedData(returnObj);
                if (apiData == null)
                {
                    return returnObj;
                }

                List<SetDataInfo> setList = new List<SetDataInfo>();

                // All rows for this division and document type are removed first, then the list is
                // re-inserted in order.
                setList.Add(new SetDataInfo(DatabaseType.Transaction, LANRERIASetQuerySubType.DeleteConBillingSetup, new QueryParamML[] { new QueryParamML(ParamTypeML.String, apiData.division_id), new QueryParamML(ParamTypeML.Integer, DocumentType.GetHashCode()) }));
                // count starts at 0 and count+1 is written, so the stored sequence runs 1, 2, 3 in
                // list order. For example, the third row in the list is saved with 3.
                int count = 0;
                foreach (FCANBillingSetupRow row in setup)
                {
                    // Each row gets a fresh Guid and 23 positional parameters whose order must
                    // match the SaveConBillingSetup query. InclusiveInRate is written as 1 or 0,
                    // which the display method reads back with its "== 1" test. Duplicate
                    // ComponentIndex values are not checked here, but reading them back makes
                    // Display_BillingSetup return null.
                    setList.Add(new SetDataInfo(DatabaseType.Transaction, LANRERIASetQuerySubType.SaveConBillingSetup, new QueryParamML[]{    new QueryParamML(ParamTypeML.String, Guid.NewGuid()),
                                                                                                                                        new QueryParamML(ParamTypeML.String, apiData.division_id),
                                                                                                                                        new QueryParamML(ParamTypeML.Integer, DocumentType.GetHashCode()),
                                                                                                                                        new QueryParamML(ParamTypeML.CharN, DocumentType.ToString()),
                                                                                                                                        new QueryParamML(ParamTypeML.Integer, count+1),
                                                                                                                                        new QueryParamML(ParamTypeML.CharN, row.Component),
                                                                                                                                        new QueryParamML(ParamTypeML.CharN, row.Alias),
                                                                                                                                        new QueryParamML(ParamTypeML.Integer, row.ComponentIndex.GetHashCode()),
                                                                                                                                        new QueryParamML(ParamTypeML.Integer, row.RateMappingOn.GetHashCode()),
                                                                                                                                        new QueryParamML(ParamTypeML.Integer, row.RoundOff.GetHashCode()),
                                                                                                                                        new QueryParamML(ParamTypeML.Numeric, row.DefaultRate),
                                                                                                                                        new QueryParamML(ParamTypeML.CharN, row.Calculation),
                                                                                                                                        new QueryParamML(ParamTypeML.Integer,row.AddDeduct.GetHashCode()),
                                                                                                                                        new QueryParamML(ParamTypeML.Integer,row.SeperateLedger.GetHashCode()),
                                                                                                                                        new QueryParamML(ParamTypeML.String,row.PostingLedger.Ledger.id),
                                                                                                                                        new QueryParamML(ParamTypeML.String,row.PostingLedger.Party_SubLedger.id),
                                                                                                                                        new QueryParamML(ParamTypeML.Integer,row.QtyAmount.GetHashCode()),
                                                                                                                                        new QueryParamML(ParamTypeML.Integer,row.UserWiseChange.GetHashCode()),
                                                                                                                                        new QueryParamML(ParamTypeML.Integer,row.RateDecimal.GetHashCode()),
                                                                                                                                        new QueryParamML(ParamTypeML.CharN,row.Description),
                                                                                                                                        new QueryParamML(ParamTypeML.String,row.CapitalGoodsLedger.Ledger.id),
                                                                                                                                        new QueryParamML(ParamTypeML.String,row.CapitalGoodsLedger.Party_SubLedger.id),
                                                                                                                                        new QueryParamML(ParamTypeML.Integer,row.InclusiveInRate?1:0),
                    }));
                    // count moves on only after the row is queued, so each row's sequence is one
                    // more than the row before it.
                    count++;
                }

                // Nothing assigns strErrorInfo after this point, so the failure returned below
                // carries an empty message.
                string strErrorInfo = string.Empty;

                // The delete and all inserts for this document type go to SetData in this single
                // call.
                returnObj = FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(apiData, setList));

                if (returnObj.ReturnCode != LANRERIAServiceError.SucessSaveData)
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.ServiceRetStatusFailure, strErrorInfo));
                }
                else
                {
                    // The billing cache for this document type is cleared only after a successful
                    // save.
                    LANRERIAWebServiceStaticData.ClearBillingSetup(apiData, DocumentType);
                }
            }
            catch (Exception e)
            {
                // This path returns the exception message prefixed with the method name, without
                // passing through ReturnWithQuery as the other returns do.
                return new LANRERIAServiceRetObject(LANRERIAServiceError.ServiceRetStatusFailure, "API: Save_BillingSetup " + Environment.NewLine + e.Message.ToString());
            }

            // Reached only when SetData reported SucessSaveData and the billing cache was cleared.
            // A fresh success object replaces the one returned by SetData.
            return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.SucessSaveData, ""));
        }

        /// <summary>
        /// Saves one report print setting row.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveReportPrintSetting(LANRERIAReportPrintSetting info)
        {
            if (info == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");
            }
            LANRERIAServiceRetObject returnObj = new LANRERIAServiceRetObject(LANRERIAServiceError.ServiceRetStatusFailure, "Error");

            try
            {
                // A null apiData ends the method with returnObj, which is still its initial
                // failure unless GetExtendedData changed it.
                APIExtendedData apiData = APIExtendedData.GetExtendedData(returnObj);
                if (apiData == null)
                {
                    return returnObj;
                }

                List<SetDataInfo> setList = new List<SetDataInfo>();

                // This write goes to the Common database, not Transaction. Nothing is deleted
                // first, and every call inserts a new row under a fresh Guid.
                setList.Add(new SetDataInfo(DatabaseType.CompanyDatabase, LANRERIASetQuerySubType.SavePrintSetting, new QueryParamML[]{    new QueryParamML(ParamTypeML.String, Guid.NewGuid()),
                                                                                                                                        new QueryParamML(ParamTypeML.String, info.ViewID),
                                                                                                                                        new QueryParamML(ParamTypeML.String, info.ReportID),
                                                                                                                                        new QueryParamML(ParamTypeML.Integer, info.AutoFitToPagesWidth),
                                                                                                                                        new QueryParamML(ParamTypeML.Numeric, info.ScaleFactor),
                                                                                                                                        new QueryParamML(ParamTypeML.Binary, info.data)
                }));

                string strErrorInfo = string.Empty;

                // Unlike the billing and payroll saves, a successful print-setting save clears no
                // cache and writes no change log.
                returnObj = FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(apiData, setList));

                if (returnObj.ReturnCode != LANRERIAServiceError.SucessSaveData)
                {
                    // strErrorInfo is never filled in this method, so this failure carries an
                    // empty message.
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.ServiceRetStatusFailure, strErrorInfo));
                }
            }
            catch (Exception e)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.ServiceRetStatusFailure, "API: SaveReportPrintSetting " + Environment.NewLine + e.Message.ToString());
            }

            return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.SucessSaveData, ""));
        }

        /// <summary>
        /// Replaces the salary structure and all payroll config rows for the current division in a
        /// single batch.
        /// </summary>
        internal static LANRERIAServiceRetObject Save_CompanyPayrollSetup(FCANCompanyPayrollSetup CompanyPayrollSetup)
        {
            // Only the top-level object is checked. A null Statutory or Configuration is
            // dereferenced below while the records are built, and the resulting exception ends in
            // the catch with nothing saved.
            if (CompanyPayrollSetup == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: CompanyPayrollSetup");
            }
            LANRERIAServiceRetObject returnObj = new LANRERIAServiceRetObject(LANRERIAServiceError.ServiceRetStatusFailure, "Error");

            try
            {
                APIExtendedData apiData = APIExtendedData.GetExtendedData(returnObj);
                if (apiData == null)
                {
                    return returnObj;
                }

                List<SetDataInfo> setList = new List<SetDataInfo>();

                // The salary structure is replaced wholesale: the delete runs first, then each row
                // is re-inserted. An empty or null SalaryStructure leaves the division with no
                // structure rows.
                setList.Add(new SetDataInfo(DatabaseType.Transaction, LANRERIASetQuerySubType.DeletePayConSalaryStructure, new QueryParamML[] { new QueryParamML(ParamTypeML.String, apiData.division_id) }));

                // Sequence numbers start at 1 and follow list order, so the saved order is the
                // order the client sent.
                int count = 1;
                // A null SalaryStructure is skipped rather than rejected. The delete above is
                // already queued, so the division's structure rows are still cleared.
                if (CompanyPayrollSetup.SalaryStructure != null && CompanyPayrollSetup.SalaryStructure.Count > 0)
                {
                    foreach (FCANCompanyPayrollSetup.LANRERIASalarySetupRow row in CompanyPayrollSetup.SalaryStructure)
                    {
                        // Each row has twelve positional parameters. The sequence number comes
                        // before the division id and ComoponentType, and this order must stay
                        // aligned with the SavePaySalaryStructure query.
                        setList.Add(new SetDataInfo(DatabaseType.Transaction, LANRERIASetQuerySubType.SavePaySalaryStructure, new QueryParamML[]{    new QueryParamML(ParamTypeML.String, Guid.NewGuid()),
                                                                                                                                        new QueryParamML(ParamTypeML.CharN, row.Description),
                                                                                                                                        new QueryParamML(ParamTypeML.CharN, row.Alias),
                                                                                                                                        new QueryParamML(ParamTypeML.CharN, row.Calculation),
                                                                                                                                        new QueryParamML(ParamTypeML.Integer, row.RoundOff.GetHashCode()),
                                                                                                                                        new QueryParamML(ParamTypeML.Integer, row.Editable.GetHashCode()),
                                                                                                                                        new QueryParamML(ParamTypeML.Integer, row.Taxable.GetHashCode()),
                                                                                                                                        new QueryParamML(ParamTypeML.Integer, row.PresenceDependent.GetHashCode()),
                                                                                                                                        new QueryParamML(ParamTypeML.Integer, row.AddDeduct.GetHashCode()),
                                                                                                                                        new QueryParamML(ParamTypeML.Integer, count),
                                                                                                                                        new QueryParamML(ParamTypeML.String,apiData.division_id),
                                                                                                                                        new QueryParamML(ParamTypeML.Integer, row.ComoponentType.GetHashCode())
                        }));
                        count++;
                    }
                }

                // Each string below becomes one positional record for one section. Fields are
                // joined without escaping, so a text value containing "|" would split into extra
                // fields and shift every later index.
                string Statutory = string.Empty;
                string Overtime = string.Empty;
                string ESI = string.Empty;
                string NPS = string.Empty;
                // The General record built into Statutory has 32 fields. Fields 16 and 21 are
                // empty. GetTimeSheetAttribute fills field 20 and GetManpowerKeyComponents fills
                // field 29, each supplying exactly one field. The last field, 32, is
                // NPSApplicable.
                string PF = string.Empty;


                // Positional pipe-delimited record: the reader splits on "|" and reads each field
                // by its index, so never reorder, insert or drop a field. Slot 12 is always the
                // literal "0", and the lone "|" fragments before ProfessionalTax and
                // PayrollCutoffDate add empty fields. For example, NoOfFixedDays = 26 followed by
                // ProfessionalTax = 200 gives "...|26|||200|...". Add any new field at the end
                // only.
                Statutory = CompanyPayrollSetup.Statutory.LWFApplicable.GetHashCode() + "|" +
                            CompanyPayrollSetup.Statutory.ProfessionalTaxApplicable.GetHashCode() + "|" +
                            CompanyPayrollSetup.Statutory.TDSApplicable.GetHashCode() + "|" +
                            CompanyPayrollSetup.Configuration.LoanDeductionApplicable.GetHashCode() + "|" +
                            CompanyPayrollSetup.Configuration.FinanceDedApplicable.GetHashCode() + "|" +
                            CompanyPayrollSetup.Configuration.IncentiveApplicable.GetHashCode() + "|" +
                            CompanyPayrollSetup.Configuration.LeaveSlabBenifit.GetHashCode() + "|" +
                            CompanyPayrollSetup.Statutory.ESIApplicable.GetHashCode() + "|" +
                            CompanyPayrollSetup.Statutory.PFApplicable.GetHashCode() + "|" +
                            CompanyPayrollSetup.Configuration.OverTimeApplicable.GetHashCode() + "|" +
                            CompanyPayrollSetup.Configuration.AttendanceSystem.GetHashCode() + "|" + "0" +
                            "|" + CompanyPayrollSetup.Configuration.AutoResumeStatusAfterLeave.GetHashCode() + "|" +
                            CompanyPayrollSetup.Configuration.LeaveDeductionBasedOn.GetHashCode() + "|" +
                            CompanyPayrollSetup.Configuration.NoOfFixedDays + "|" +
                            "|" + CompanyPayrollSetup.Statutory.ProfessionalTax + "|" +
                            CompanyPayrollSetup.Configuration.SuppressHolidayWOffFor.GetHashCode() + "|" +
                            CompanyPayrollSetup.Configuration.PostingGLBasedOn.GetHashCode() + "|" +
                            GetTimeSheetAttribute(CompanyPayrollSetup.Configuration.TimeSheetAttribute) + "|" +
                            "|" + CompanyPayrollSetup.Configuration.PayrollCutoffDate + "|" +
                            CompanyPayrollSetup.Configuration.LeaveBenefit1 + "|" +
                            CompanyPayrollSetup.Configuration.LeaveBenefit2 + "|" +
                            CompanyPayrollSetup.Configuration.SameRuleForLateInEarlyOut.GetHashCode() + "|" +
                            CompanyPayrollSetup.Configuration.CommonWeeklyOff.GetHashCode() + "|" +
                            CompanyPayrollSetup.Statutory.TDSRoundOff.GetHashCode() + "|" +
                            CompanyPayrollSetup.Configuration.ManageManpowerPlanning.GetHashCode() + "|" +
                            GetManpowerKeyComponents(CompanyPayrollSetup.Configuration.ManpowerKeyComponents) + "|" +
                            CompanyPayrollSetup.Configuration.RecruitmentReviewLevel + "|" +
                            CompanyPayrollSetup.Configuration.ChildLabourAge + "|" +
                            CompanyPayrollSetup.Statutory.NPSApplicable.GetHashCode();

                // Positional like Statutory, with 8 fields in fixed order read by index.
                Overtime = CompanyPayrollSetup.Configuration.OverTime.OverTimeFor.GetHashCode() + "|" +
                            CompanyPayrollSetup.Configuration.OverTime.NegetiveOverTime.GetHashCode() + "|" +
                            CompanyPayrollSetup.Configuration.OverTime.Calculation + "|" +
                            CompanyPayrollSetup.Configuration.OverTime.HoursPerDay + "|" +
                            CompanyPayrollSetup.Configuration.OverTime.DaysInMonth.GetHashCode() + "|" +
                            CompanyPayrollSetup.Configuration.OverTime.Days + "|" +
                            CompanyPayrollSetup.Configuration.OverTime.MinimumOTHrs + "|" +
                            CompanyPayrollSetup.Configuration.OverTime.RoundOff.GetHashCode();

                // Six fields. EmployeeRate comes first and MinAmount last, in the order the reader
                // expects.
                ESI = CompanyPayrollSetup.Statutory.ESI.EmployeeRate + "|" +
                    CompanyPayrollSetup.Statutory.ESI.MaxAmount + "|" +
                    CompanyPayrollSetup.Statutory.ESI.Calculation + "|" +
                    CompanyPayrollSetup.Statutory.ESI.RoundOff.GetHashCode() + "|" +
                    CompanyPayrollSetup.Statutory.ESI.EmployerRate + "|" +
                    CompanyPayrollSetup.Statutory.ESI.MinAmount;

                // NPS has four fields: calculation, round-off, employer rate, then employee rate.
                // The employer rate comes first here, the reverse of the ESI record's order.
                NPS = CompanyPayrollSetup.Statutory.NPS.Calculation + "|" +
                      CompanyPayrollSetup.Statutory.NPS.RoundOff.GetHashCode() + "|" +
                      CompanyPayrollSetup.Statutory.NPS.EmployerRate + "|" +
                      CompanyPayrollSetup.Statutory.NPS.EmployeeRate;

                // The fourteen fields are laid out as: employee percentage, max amount,
                // calculation, round-off, five employer percentages, then five minimum amounts in
                // the same AC order as the percentages.
                PF = CompanyPayrollSetup.Statutory.ProvidentFund.AC1_EmployeePer + "|" +
                    CompanyPayrollSetup.Statutory.ProvidentFund.MaxAmount + "|" +
                    CompanyPayrollSetup.Statutory.ProvidentFund.Calculation + "|" +
                    CompanyPayrollSetup.Statutory.ProvidentFund.RoundOff.GetHashCode() + "|" +
                    CompanyPayrollSetup.Statutory.ProvidentFund.AC1_EmployerPer + "|" +
                    CompanyPayrollSetup.Statutory.ProvidentFund.AC10_EmployerPer + "|" +
                    CompanyPayrollSetup.Statutory.ProvidentFund.AC2_EmployerPer + "|" +
                    CompanyPayrollSetup.Statutory.ProvidentFund.AC22_EmployerPer + "|" +
                    CompanyPayrollSetup.Statutory.ProvidentFund.AC21_EmployerPer + "|" +
                    CompanyPayrollSetup.Statutory.ProvidentFund.AC1_MinAmount + "|" +
                    CompanyPayrollSetup.Statutory.ProvidentFund.AC10_MinAmount + "|" +
                    CompanyPayrollSetup.Statutory.ProvidentFund.AC2_MinAmount + "|" +
                    CompanyPayrollSetup.Statutory.ProvidentFund.AC22_MinAmount + "|" +
                    CompanyPayrollSetup.Statutory.ProvidentFund.AC21_MinAmount;

                // All payroll config rows for the division are deleted before the section rows
                // below are queued. The batch runs in list order, so this delete must stay ahead
                // of them or fresh rows would be removed.
                setList.Add(new SetDataInfo(DatabaseType.Transaction, LANRERIASetQuerySubType.DeletePayConSetup, new QueryParamML[] { new QueryParamML(ParamTypeML.String, apiData.division_id) }));

                // Each section becomes one row for the division, keyed by its LANRERIAPayConSetup
                // value: General, OverTime, ESI, PF and NPS.
                SavePayrollDivisionConfig(apiData.division_id, LANRERIAPayConSetup.General, Statutory, setList);
                // Each section call receives the same setList, so its command joins this batch
                // behind the DeletePayConSetup queued above.
                SavePayrollDivisionConfig(apiData.division_id, LANRERIAPayConSetup.OverTime, Overtime, setList);
                SavePayrollDivisionConfig(apiData.division_id, LANRERIAPayConSetup.ESI, ESI, setList);
                SavePayrollDivisionConfig(apiData.division_id, LANRERIAPayConSetup.PF, PF, setList);
                SavePayrollDivisionConfig(apiData.division_id, LANRERIAPayConSetup.NPS, NPS, setList);

                // Exactly 20 perquisite slots are written on every save, so PerquisiteList must
                // hold at least 20 entries. A shorter list throws here, and the catch below turns
                // that into a failure result, so nothing is saved.
                for (int i = 0; i < 20; i++)
                {
                    // Each slot is stored as "Description|||Taxable". The two middle fields are
                    // always empty but keep their positions for the reader.
                    string Perquisite = CompanyPayrollSetup.PerquisiteList[i].Description + "|";
                    // The two appends here create the two empty middle fields. For example, a
                    // Description of "Car" gives "Car|||" followed by Taxable's text.
                    Perquisite += "|";
                    Perquisite += "|";
                    // Taxable is appended directly, without GetHashCode, so its string form is
                    // what gets stored, unlike the numeric flags in the other records.
                    Perquisite += CompanyPayrollSetup.PerquisiteList[i].Taxable;
                    // The key is derived as PerquisiteAlias plus i, so LANRERIAPayConSetup must keep 20
                    // consecutive values starting at PerquisiteAlias. For example, i = 3 gives
                    // PerquisiteAlias + 3.
                    SavePayrollDivisionConfig(apiData.division_id, (LANRERIAPayConSetup)(LANRERIAPayConSetup.PerquisiteAlias.GetHashCode() + i), Perquisite, setList);
                }
                // strErrorInfo stays blank, so a failed write below returns an empty message.
                string strErrorInfo = string.Empty;

                // The whole payroll batch goes to SetData in this one call: the salary structure
                // delete and rows, the config delete, the five section rows and the 20 perquisite
                // rows.
                returnObj = FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(apiData, setList));

                if (returnObj.ReturnCode != LANRERIAServiceError.SucessSaveData)
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.ServiceRetStatusFailure, strErrorInfo));
                }
                else
                {
                    // The cached payroll setup is dropped only after a successful write, so the
                    // next read reloads it from the database.
                    LANRERIAWebServiceStaticData.ClearCompanyPayrollSetup(apiData);
                }
            }
            catch (Exception e)
            {
                // Exceptions, including a short PerquisiteList or a null section object, are
                // reported with the method name prefixed and do not pass through ReturnWithQuery.
                return new LANRERIAServiceRetObject(LANRERIAServiceError.ServiceRetStatusFailure, "API: Save_CompanyPayrollSetup " + Environment.NewLine + e.Message.ToString());
            }

            // Reached only after SetData succeeded and the payroll cache was cleared. A fresh
            // success object replaces the one returned by SetData.
            return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.SucessSaveData, ""));
        }
    }
}
