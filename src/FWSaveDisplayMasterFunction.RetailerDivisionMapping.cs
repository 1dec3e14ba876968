/*
 * Saves a retailer master together with its group, category and division mappings. It also builds
 * criteria and delete statements for division and item/GL mapping tables, and loads a currency
 * master for display. SaveUpdate_RetailerMaster validates the input, assigns the master number and
 * checks authorization. It then queues SetDataInfo entries into one list: the business-partner
 * row, a group mapping replaced by delete-then-insert, category mappings and division mappings.
 * That list is handed to LANRERIAWebSaveDisplayCommonFunction.SaveMaster. The division helpers
 * come in pairs, one filling a list of query strings and the other SetDataInfo entries, with the
 * same rules for which divisions are kept and added. Failures come back as
 * LANRERIAServiceRetObject values or an out error string, not as thrown exceptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraReports.UI;
using FCAIntUtility; using LANRERIAIntUtility;
using System.Data;
using MySql.Data.MySqlClient;
using DevExpress.PivotGrid;
using MySqlCon = SyreZa.MySqlCon;
using System.Net.Mail;
using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json;

namespace SyreZa
{
    internal static partial class FWSaveDisplayMasterFunction
    {
        /// <summary>
        /// Returns one of five things: the first non-NoError result from validation or numbering,
        /// an Error carrying the authorization message, an Error with an exception message, or
        /// whatever SaveMaster returns. The statements built here are only added to lstSetData and
        /// are handed to SaveMaster in one call at the end.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_RetailerMaster(APIExtendedData apiData, LANRERIAWebRetailerMasterInfo info)
        {
            if (info == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");
            }
            // Starts as Error, so the variable holds a failure value until a step replaces it.
            LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.Error);
            List<SetDataInfo> lstSetData = new List<SetDataInfo>();
            string strMasterAuthCode = string.Empty;
            try
            {
                // Validation and numbering each replace retObj, and a non-NoError code from either
                // is returned as it is, without the query log that ReturnWithQuery attaches on the
                // later failure paths.
                retObj = LANRERIAWebDocumentValidation.ValidateRetailerMaster(apiData, info);
                if (retObj.ReturnCode != LANRERIAServiceError.NoError) { return retObj; }
                // SetMasterNumber is given info.CommonInfo.Code, whose CombineVoucherNumber,
                // Prefix and Num are read later into the query parameters, so it has to run before
                // they are built.
                retObj = LANRERIAWebVoucherNumberingSystem.SetMasterNumber(apiData, info.InputFor_GetMasterNumber(), info.CommonInfo.Code);
                if (retObj.ReturnCode != LANRERIAServiceError.NoError) { return retObj; }
                LANRERIAWebVoucherAuthorizationInfo authInfo = info.InputFor_VoucherAuthorizationInfo();
                // strMasterAuthCode is filled here and checked below; authInfo is
                // what goes on to SaveMaster.
                LANRERIAWebAuthorization.SetMasterAuthRequirement(apiData, authInfo, info.CommonInfo, out strMasterAuthCode);
                // Any non-blank text in strMasterAuthCode stops the save, and that text becomes
                // the error message.
                if (!string.IsNullOrWhiteSpace(strMasterAuthCode)) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, strMasterAuthCode)); }
                // info is serialized after numbering and authorization, so DisplayJSON reflects
                // the object as it stands at this point, including any code values set above.
                info.CommonInfo.DisplayJSON = LANRERIAConvert.ClassToJson(info);


                // Parameters are positional: their order and types must match the placeholders of
                // SaveMstBusinessPartnerNew, so inserting or removing one shifts every later one.
                // The trailing numbers count entries so far; for example the Inactive flag is the
                // 8th. The same address fields fill entries 9 to 19 and again 20 to 30. Booleans
                // go in as 1 or 0. RetailerType is sent both as its integer and as its name, and
                // Name is sent twice. Slots this screen does not use get null, 0 or an empty
                // string.
                lstSetData.Add(new SetDataInfo(DatabaseType.Company, FCADBQueries.LANRERIASetQuerySubType.SaveMstBusinessPartnerNew,
                    new QueryParamML[] { new QueryParamML(ParamTypeML.Guid,info.CommonInfo.ID),
                        new QueryParamML(ParamTypeML.Int, ((int)info.RetailerType)),
                         new QueryParamML(ParamTypeML.String, info.RetailerType.ToString()),
                            new QueryParamML(ParamTypeML.String, info.CommonInfo.Code.CombineVoucherNumber),
                          new QueryParamML(ParamTypeML.String, info.CommonInfo.Name),
                          new QueryParamML(ParamTypeML.String, info.CommonInfo.Name),
                          new QueryParamML(ParamTypeML.String, info.CommonInfo.FLName),
                         new QueryParamML(ParamTypeML.Int, info.CommonInfo.Inactive ?1:0), //8

                    new QueryParamML(ParamTypeML.String, info.Address.Address1),
                    new QueryParamML(ParamTypeML.String, info.Address.Address2),
                    new QueryParamML(ParamTypeML.String, info.Address.Address3),
                    new QueryParamML(ParamTypeML.Guid, info.Address.City.id),
                     new QueryParamML(ParamTypeML.Guid, info.Address.State.id),
                      new QueryParamML(ParamTypeML.Guid, info.Address.Country.id), //14
                    new QueryParamML(ParamTypeML.String, info.Address.PIN),
                    new QueryParamML(ParamTypeML.String, info.Address.Cell),
                    new QueryParamML(ParamTypeML.String, info.Address.Phone),
                    new QueryParamML(ParamTypeML.String, info.Address.Fax),
                    new QueryParamML(ParamTypeML.String, info.Address.Email), //19

                    new QueryParamML(ParamTypeML.String, info.Address.Address1),
                    new QueryParamML(ParamTypeML.String, info.Address.Address2),
                    new QueryParamML(ParamTypeML.String, info.Address.Address3),
                    new QueryParamML(ParamTypeML.Guid, info.Address.City.id),
                     new QueryParamML(ParamTypeML.Guid, info.Address.State.id),
                      new QueryParamML(ParamTypeML.Guid, info.Address.Country.id), //25
                    new QueryParamML(ParamTypeML.String, info.Address.PIN),
                    new QueryParamML(ParamTypeML.String, info.Address.Cell),
                    new QueryParamML(ParamTypeML.String, info.Address.Phone),
                    new QueryParamML(ParamTypeML.String, info.Address.Fax),
                    new QueryParamML(ParamTypeML.String, info.Address.Email), //30

                new QueryParamML(ParamTypeML.Guid, info.Ledger.id),

                new QueryParamML(ParamTypeML.Guid,  null ),
                new QueryParamML(ParamTypeML.Guid,  null ), //noted

                new QueryParamML(ParamTypeML.Guid, info.Territory.id),

                new QueryParamML(ParamTypeML.Guid,  null ),

                new QueryParamML(ParamTypeML.String, info.PAN),
                new QueryParamML(ParamTypeML.Int, info.TDSApplicable ?1:0), // noted

                new QueryParamML(ParamTypeML.Double, 0), //noted
                new QueryParamML(ParamTypeML.Double, 0), //noted

                new QueryParamML(ParamTypeML.String, ""), //noted

                new QueryParamML(ParamTypeML.String, info.ContactPerson), //noted
                new QueryParamML(ParamTypeML.String, string.Empty ), //noted
                new QueryParamML(ParamTypeML.String, string.Empty ), // Noted
                new QueryParamML(ParamTypeML.String, string.Empty ), // Noted
                new QueryParamML(ParamTypeML.String, string.Empty ), // Noted

                new QueryParamML(ParamTypeML.String, string.Empty ), // Noted
                new QueryParamML(ParamTypeML.String, string.Empty ), // Noted
                new QueryParamML(ParamTypeML.String, string.Empty ), // Noted
                new QueryParamML(ParamTypeML.String, string.Empty ), // Noted
                new QueryParamML(ParamTypeML.String, string.Empty ), //Noted

                new QueryParamML(ParamTypeML.Double, 0), //noted

                new QueryParamML(ParamTypeML.Guid, info.Salesman.id),
                new QueryParamML(ParamTypeML.Guid, null ), //Noted
                new QueryParamML(ParamTypeML.Double, 0), //noted
                new QueryParamML(ParamTypeML.Double, 0), //noted
                new QueryParamML(ParamTypeML.Double, 0), //noted
                new QueryParamML(ParamTypeML.Double, 0), //noted
                new QueryParamML(ParamTypeML.Double, 0), //noted

                new QueryParamML(ParamTypeML.DateTime,System.DateTime.Now.AddYears(20)),
                new QueryParamML(ParamTypeML.String, info.Bank.name),
                new QueryParamML(ParamTypeML.String,   info.BankBranch ),
                new QueryParamML(ParamTypeML.String, info.BankA_CNo),
                new QueryParamML(ParamTypeML.String, info.BankSwiftCode),
                new QueryParamML(ParamTypeML.String, info.BankRTGSCode),
                new QueryParamML(ParamTypeML.String,  info.Remark ),
                new QueryParamML(ParamTypeML.Int,  FCAMenuMaster.RetailerMaster.GetHashCode() ),

                new QueryParamML(ParamTypeML.Guid,  info.TDSSection.id ),

                new QueryParamML(ParamTypeML.String,info.CommonInfo.Code.Prefix),
                new QueryParamML(ParamTypeML.Double,info.CommonInfo.Code.Num),

                new QueryParamML(ParamTypeML.Double,  0 ),
                new QueryParamML(ParamTypeML.Double, 0),
                new QueryParamML(ParamTypeML.Double,  0 ),

                //Co-ordinates
                new QueryParamML(ParamTypeML.String,  LANRERIAConvert.ToDouble(info.Address.Latitude)),
                new QueryParamML(ParamTypeML.Double, 0),
                new QueryParamML(ParamTypeML.String,  LANRERIAConvert.ToDouble(info.Address.Longitude)),

                new QueryParamML(ParamTypeML.Double,  0 ),
                new QueryParamML(ParamTypeML.Double,  0 ),
                new QueryParamML(ParamTypeML.Double,  0 ),
                new QueryParamML(ParamTypeML.Double,  0 ),
                new QueryParamML(ParamTypeML.Double,  0 ),
                new QueryParamML(ParamTypeML.Guid, null ),
                new QueryParamML(ParamTypeML.Double,  0 ),
                new QueryParamML(ParamTypeML.Double,  0 ),
                new QueryParamML(ParamTypeML.Double,  0 ),
                new QueryParamML(ParamTypeML.Guid, null ),

                new QueryParamML(ParamTypeML.Guid,  info.SubParty.id ),
                new QueryParamML(ParamTypeML.Double,  0 ),
                new QueryParamML(ParamTypeML.Double,  0 ),
                new QueryParamML(ParamTypeML.Guid, null ),
                new QueryParamML(ParamTypeML.Int,  FCAApprovalStatus.ApprovalInProcess.GetHashCode() ),
                new QueryParamML(ParamTypeML.Double,  0 ),

                new QueryParamML(ParamTypeML.Guid,  info.Party.id ),
                new QueryParamML(ParamTypeML.Double,  0 ),
                new QueryParamML(ParamTypeML.Double,0),
                new QueryParamML(ParamTypeML.Double, 0),
                new QueryParamML(ParamTypeML.Guid,null),
                new QueryParamML(ParamTypeML.Double,0),
                new QueryParamML(ParamTypeML.DateTime,null),
                new QueryParamML(ParamTypeML.Guid, info.Category.id),
                new QueryParamML(ParamTypeML.String, string.Empty),
                new QueryParamML(ParamTypeML.DateTime, string.Empty),

                new QueryParamML(ParamTypeML.Double, 0),
                new QueryParamML(ParamTypeML.Double, 0),
                new QueryParamML(ParamTypeML.Guid, null),
                new QueryParamML(ParamTypeML.Double, 0),
                new QueryParamML(ParamTypeML.Double, 0),
                new QueryParamML(ParamTypeML.Double, 0),
                new QueryParamML(ParamTypeML.Double, 0),
                new QueryParamML(ParamTypeML.Binary, null)
                        }));
                // The retailer's existing group mapping is queued for deletion ahead of the new
                // one, so a resave replaces the link to info.Party rather than adding a second
                // row.
                lstSetData.Add(DeleteMapping(LANRERIAConvert.ToGuid(info.CommonInfo.ID), LANRERIAMappingType.RetailerGroupMapping));
                SaveMapping(LANRERIAMappingType.RetailerGroupMapping, LANRERIAConvert.ToGuid(info.CommonInfo.ID), LANRERIAConvert.ToGuid(info.Party.id), lstSetData, 0);

                // Category ids are passed as info.category_ids to a SaveMapping overload that
                // takes that value instead of a single Guid.
                SaveMapping(LANRERIAMappingType.RetailerCategoryMapping, LANRERIAConvert.ToGuid(info.CommonInfo.ID), info.category_ids, lstSetData);

                // Division mappings are keyed on the retailer ID, and the caller's division from
                // apiData decides which old mappings are deleted and which divisions are always
                // added; see SaveDivisionMapping.
                SaveDivisionMapping(apiData, LANRERIAConvert.ToGuid(info.CommonInfo.ID), LANRERIAMappingType.SetOfBusinessUnitMaster, info.UnderDivisionIDs, lstSetData);

                // SaveMaster receives the common info, the authorization info and every queued
                // statement, and its result is returned unchanged.
                return LANRERIAWebSaveDisplayCommonFunction.SaveMaster(apiData, info.CommonInfo, authInfo, lstSetData);
            }
            catch (Exception ex) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message)); }
        }


        #region Generic
        //Common function used to delete the mapping of any master id
        internal static string DeleteMapping(APIExtendedData apiData, Guid ID1, LANRERIAMappingType MappingType)
        {
            // Builds the delete as query text from ID1 and the mapping type's GetHashCode value;
            // apiData is not read.
            return FCADBQueries.GetQuery(FCADBQueries.LANRERIASetQuerySubType.DeleteMapCommon,
                            new object[] { ID1, MappingType.GetHashCode() });
        }

        //Common function used to delete the mapping of any master id
        internal static SetDataInfo DeleteMapping(Guid ID1, LANRERIAMappingType MappingType)
        {
            // Same delete as the string version, but as a SetDataInfo with typed Guid and Int
            // parameters, for callers that collect statements in a List<SetDataInfo>.
            return new SetDataInfo(DatabaseType.Company, FCADBQueries.LANRERIASetQuerySubType.DeleteMapCommon,
            new QueryParamML[] { new QueryParamML(ParamTypeML.Guid, ID1),
                                new QueryParamML(ParamTypeML.Int, MappingType.GetHashCode())
                        });
        }

        /// <summary>
        /// Builds a criteria fragment for item/GL mapping lookups. MasterIDs always filter
        /// MapMasterID. At most one item filter follows, chosen in the order ItemIDs,
        /// ItemSubGroupIDs, ItemGroupIDs, so a later list is ignored whenever an earlier one is
        /// non-blank. The mapping type is added last unless it is None.
        /// </summary>
        internal static string GetCritForSPGLSetting(LANRERIAWebSPGLMappingFilter Filter)
        {
            string strCrit = string.Empty;
            string strCSSV = string.Empty;
            strCrit += LANRERIAWebGenericUtility.AddFilter("MapMasterID", Filter.MasterIDs);
            if (!string.IsNullOrWhiteSpace(Filter.ItemIDs)) { strCrit += LANRERIAWebGenericUtility.AddFilter("ItemID", Filter.ItemIDs); }
            else if (!string.IsNullOrWhiteSpace(Filter.ItemSubGroupIDs))
            {
                strCSSV = Filter.ItemSubGroupIDs;
                // The comma list becomes a quoted IN list after any single quote is doubled, so
                // "a,b" gives ('a','b'). Spaces after commas are kept inside the quotes, so "a, b"
                // gives ('a',' b').
                strCrit += " And ItemID IN (Select MstItem.ID From MstItem LEFT OUTER JOIN MstItemSubGroup ON MstItemSubGroup.ID = MstItem.SubGroupID Where MstItemSubGroup.ID IN ('" + strCSSV.Replace("'", "''").Replace(",", "','") + "')) ";
            }
            else if (!string.IsNullOrWhiteSpace(Filter.ItemGroupIDs))
            {
                strCSSV = Filter.ItemGroupIDs;
                // Same conversion as above, but compared with MstItemSubGroup.GroupID, so these
                // ids are group ids and items are reached through their subgroup's group.
                strCrit += " And ItemID IN (Select MstItem.ID From MstItem LEFT OUTER JOIN MstItemSubGroup ON MstItemSubGroup.ID = MstItem.SubGroupID Where MstItemSubGroup.GroupID IN ('" + strCSSV.Replace("'", "''").Replace(",", "','") + "')) ";
            }
            // The mapping type is compared as the integer from GetHashCode.
            if (Filter.GLMappingType != FCAMappingType.None) { strCrit += " And MapItemGL.Type = " + Filter.GLMappingType.GetHashCode(); }
            return strCrit;
        }

        /// <summary>
        /// Adds to listQuery the division delete, followed by one mapping per division id in the
        /// comma-separated DivisionIDs. The combined division and the caller's division are
        /// appended when missing, so every master stays mapped to both. Example: "A" with caller
        /// division "B" becomes "A, &lt;combined&gt;, B", giving three mappings after the delete.
        /// </summary>
        internal static void SaveDivisionMapping(APIExtendedData apiData, Guid masterID, LANRERIAMappingType MappingType, string DivisionIDs, List<string> listQuery)
        {
            listQuery.Add(DeleteDivisionMapping(apiData, masterID, MappingType));
            DivisionIDs = LANRERIAConvert.ToString(DivisionIDs);
            // Contains is a plain substring test on the whole string, not a check of each id.
            if (!DivisionIDs.Contains(LANRERIAGuidConstants.DefCombinedDivisionID.ToString())) { DivisionIDs = DivisionIDs + ", " + LANRERIAGuidConstants.DefCombinedDivisionID; }
            if (!DivisionIDs.Contains(apiData.division_id)) { DivisionIDs = DivisionIDs + ", " + apiData.division_id; }
            // Split keeps the leading space on each appended id. Blank pieces are skipped, such as
            // the first one when DivisionIDs started empty and ", <combined>" was built.
            string[] strDivisionIDs = DivisionIDs.Split(",".ToCharArray());
            foreach (string strDivisionID in strDivisionIDs)
            {
                if (string.IsNullOrWhiteSpace(strDivisionID)) { continue; }
                SaveMapping(MappingType, masterID, LANRERIAConvert.ToGuid(strDivisionID), listQuery, 0);
            }
        }

        /// <summary>
        /// SetDataInfo counterpart of the overload above, with the same added divisions. Here the
        /// delete criterion is built inline instead of through DeleteDivisionMapping.
        /// </summary>
        internal static void SaveDivisionMapping(APIExtendedData apiData, Guid masterID, LANRERIAMappingType MappingType, string DivisionIDs, List<SetDataInfo> lstSetData)
        {
            string strExTraCrit = string.Empty;
            //当分公司时 只能保存下面2个分公司
            if (LANRERIAConvert.ToGuid(apiData.division_id) != LANRERIAGuidConstants.DefCombinedDivisionID)
            {
                // When the caller is in a specific division, only mappings to that division and
                // the combined one are deleted, so links to other divisions survive the resave. In
                // the combined division, strExTraCrit stays empty and no ID2 restriction is added.
                // Single quotes in division_id are doubled.
                strExTraCrit = " And ID2 IN ('" + LANRERIAConvert.ToString(apiData.division_id).Replace("'", "''") + "', '" + LANRERIAGuidConstants.DefCombinedDivisionID + "') ";
            }
            // The delete is queued before the inserts below, so mappings for the same divisions
            // are replaced rather than duplicated.
            lstSetData.Add(new SetDataInfo(DatabaseType.Company, FCADBQueries.LANRERIASetQuerySubType.DeleteDivisionMapping,
                            new QueryParamML[] { 
                            new QueryParamML(ParamTypeML.Guid, masterID),
                                new QueryParamML(ParamTypeML.Int, MappingType.GetHashCode()),
                                new QueryParamML(ParamTypeML.Criteria, strExTraCrit)
                        }));
            DivisionIDs = LANRERIAConvert.ToString(DivisionIDs);
            if (!DivisionIDs.Contains(LANRERIAGuidConstants.DefCombinedDivisionID.ToString())) { DivisionIDs = DivisionIDs + ", " + LANRERIAGuidConstants.DefCombinedDivisionID; }
            if (!DivisionIDs.Contains(apiData.division_id)) { DivisionIDs = DivisionIDs + ", " + apiData.division_id; }
            string[] strDivisionIDs = DivisionIDs.Split(",".ToCharArray());
            foreach (string strDivisionID in strDivisionIDs)
            {
                if (string.IsNullOrWhiteSpace(strDivisionID)) { continue; }
                SaveMapping(MappingType, masterID, LANRERIAConvert.ToGuid(strDivisionID), lstSetData, 0);
            }
        }

        /// <summary>
        /// String form of the delete that the List&lt;SetDataInfo&gt; overload queues: the same ID2
        /// restriction, passed as the third argument of DeleteDivisionMapping.
        /// </summary>
        internal static string DeleteDivisionMapping(APIExtendedData apiData, Guid masterID, LANRERIAMappingType MappingType)
        {
            //when branch,Only satutory entities of Branch is allowed to save 2 branches below
            string strExTraCrit = string.Empty;
            if (LANRERIAConvert.ToGuid(apiData.division_id) != LANRERIAGuidConstants.DefCombinedDivisionID)
            {
                strExTraCrit = " And ID2 IN ('" + LANRERIAConvert.ToString(apiData.division_id).Replace("'", "''") + "', '" + LANRERIAGuidConstants.DefCombinedDivisionID + "') ";
            }
            return FCADBQueries.GetQuery(FCADBQueries.LANRERIASetQuerySubType.DeleteDivisionMapping,
                new object[] { masterID, MappingType.GetHashCode(), strExTraCrit });
        }
        #endregion

        /// <summary>
        /// Loads one currency master by ID and reads only the first row. It returns null with
        /// strErrorInfo set when the query, the common-info fill or anything else throws or fails.
        /// It returns null with strErrorInfo empty when no row is found.
        /// </summary>
        internal static LANRERIAWebCurrencyMasterInfo Display_Currency(APIExtendedData apiData, string ID, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;
            //Create object of return
            LANRERIAServiceRetObject retObject = new LANRERIAServiceRetObject(LANRERIAServiceError.Error);
            LANRERIAWebCurrencyMasterInfo info = new LANRERIAWebCurrencyMasterInfo();
            try
            {
                //Get data from DB
                DataSet dSet = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayMstCurrency, apiData.db_name,
                     new object[] { ID, LANRERIAWebServerConfiguration.GetCompanyDBName() }, false, out strErrorInfo, true);
                if (!string.IsNullOrWhiteSpace(strErrorInfo)) { return null; }
                //No data if no table or no rows
                if (LANRERIAValidateData.IsNotValidDataSet(dSet)) { return null; }
                //Fill data into classess
                DataRow dRow = dSet.Tables[0].Rows[0];
                info.CommonInfo.Name = LANRERIAConvert.ToString(dRow["Name"]);
                info.CommonInfo.MasterType = LANRERIAMenuMaster.CurrencyMaster;
                // Code.Display takes the code fields from the same row.
                info.CommonInfo.Code.Display(dRow);
                info.HunderedName = LANRERIAConvert.ToString(dRow["HunderedName"]);
                info.DecimalPoint = LANRERIAConvert.ToInt32(dRow["DecimalPoint"]);
                info.ISID = LANRERIAConvert.ToString(dRow["Currency"]);
                info.DecimalSymbol = LANRERIAConvert.ToString(dRow["DecimalSymbol"]);
                info.DigitGroupingSymbol = LANRERIAConvert.ToString(dRow["DigitGroupingSymbol"]);
                // Stored integers are cast straight to LANRERIACurrencyStyle and
                // LANRERIACurrencyWordMapping, so the column values must match those enums'
                // values.
                info.DigitGrouping = (LANRERIACurrencyStyle)LANRERIAConvert.ToInt32(dRow["DigitGrouping"]);
                info.CurrencySymbol = LANRERIAConvert.ToString(dRow["CurrencySymbol"]);
                info.CurrencyWordFormat = (LANRERIACurrencyWordMapping)LANRERIAConvert.ToInt32(dRow["CurrencyWordFormat"]);

                info.CommonInfo.FLName = LANRERIAConvert.ToString(dRow["FLName"]);
                info.CommonInfo.Inactive = LANRERIAConvert.ToBoolean(dRow["Inactive"]);
                info.ShowSymbolInAllCurrency = LANRERIAConvert.ToBoolean(dRow["ShowSymbolInAllCurrency"]);

                //Fill common screen data
                LANRERIAWebSaveDisplayCommonFunction.DisplayMasterCommon(apiData, info.CommonInfo, out strErrorInfo);
                if (!string.IsNullOrWhiteSpace(strErrorInfo)) { return null; }
                return info;
            }
            catch (Exception ex) { strErrorInfo = ex.Message; return null; }
        }
    }
}
