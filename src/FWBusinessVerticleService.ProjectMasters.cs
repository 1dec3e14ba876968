/*
 * Exposes service endpoints that save or display mobile-production masters and project masters.
 * Every method builds a return object with Error status and gets APIExtendedData from it; if that
 * yields null, the error object itself goes back to the caller. Save methods reject a null payload
 * and pass the payload and extended data to FWBusinessVerticleFunction. Display methods run a
 * named query against or_ExtData.db_name, map the first row or every row into info objects,
 * serialize them into JsonDataTable and mark the result OK. Text placed inside query filter
 * literals first passes through EscapeSqlValue, and any exception becomes an Error result that
 * carries the exception message.
 */
using LANRERIAIntUtility;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using static SyreZa.FCADBQueries;

namespace SyreZa
{
    public partial class FWBusinessVerticleService : IFWBusinessVerticleInterface
    {
        #region "Function For Mob Prd Mst Mobile Testing Stages"
        /// <summary>
        /// Checks only that info is non-null. All validation and saving happens in
        /// FWBusinessVerticleFunction, and this method wraps its result in ReturnWithQuery without
        /// looking at it.
        /// </summary>
        public LANRERIAServiceRetObject SaveUpdate_MobPrdMobileTestingStages(LANRERIAWebMobPrdMobileTestingStagesInfo info)
        {
            if (info == null) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info")); }

            // The object starts with Error status. If GetExtendedData yields null on the next
            // line, the caller gets an error rather than an object that looks like success.
            LANRERIAServiceRetObject or_APIret = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            APIExtendedData or_ExtData = APIExtendedData.GetExtendedData(or_APIret);
            if (or_ExtData == null) { return FWUtilityFunction.ReturnWithQuery(or_APIret); }

            // The save result is returned as built by the business function. No OK status is set
            // here, unlike the display methods.
            return FWUtilityFunction.ReturnWithQuery(FWBusinessVerticleFunction.SaveUpdate_MobPrdMobileTestingStages(or_ExtData, info));
        }

        /// <summary>
        /// Loads one testing stage by its ID and returns it as JSON. A null ID is not rejected
        /// here: EscapeSqlValue passes null through, and string concatenation turns it into empty
        /// text, so the filter compares ID with an empty literal.
        /// </summary>
        public LANRERIAServiceRetObject Display_MobPrdMobileTestingStages(string ID)
        {
            string ls_GeneralError = string.Empty;
            LANRERIAServiceRetObject or_APIret = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            try
            {
                APIExtendedData or_ExtData = APIExtendedData.GetExtendedData(or_APIret);
                if (or_ExtData == null) { return FWUtilityFunction.ReturnWithQuery(or_APIret); }

                // The filter is handed to the query as a text fragment. For an ID of A'B, escaping
                // gives the fragment And ID = 'A''B', so the quote stays inside the literal.
                DataSet ids_MobPrdMobileTestingStages = LANRERIAWebDataUtility.GetData(LANRERIAGetQuerySubType.DisplayMobPrdMstMobileTestingStages, or_ExtData.db_name, new object[] { " And ID = '" + EscapeSqlValue(ID) + "'" }, false, out ls_GeneralError, true);
                if (!string.IsNullOrWhiteSpace(ls_GeneralError)) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ls_GeneralError)); }
                // A query error is checked before the empty-result check, so a failing query
                // reports its own text and not Data Not Exist. An empty result is an Error, never
                // an OK with no data.
                if (LANRERIAValidateData.IsNotValidDataSet(ids_MobPrdMobileTestingStages)) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Data Not Exist")); }

                // Only the first row is used. Any further rows that match the ID are ignored.
                DataRow dr_MobPrdMobileTestingStages = ids_MobPrdMobileTestingStages.Tables[0].Rows[0];
                LANRERIAWebMobPrdMobileTestingStagesInfo info = new LANRERIAWebMobPrdMobileTestingStagesInfo();

                info.CommonInfo.ID = LANRERIAConvert.ToString(dr_MobPrdMobileTestingStages["ID"]);
                info.CommonInfo.Name = LANRERIAConvert.ToString(dr_MobPrdMobileTestingStages["Name"]);
                // Code fills itself from the whole row through its own Display method, instead of
                // from one named column like the other fields.
                info.CommonInfo.Code.Display(dr_MobPrdMobileTestingStages);
                info.CommonInfo.FLName = LANRERIAConvert.ToString(dr_MobPrdMobileTestingStages["FLName"]);
                info.CommonInfo.Inactive = LANRERIAConvert.ToBoolean(dr_MobPrdMobileTestingStages["Inactive"]);
                info.IsManual = LANRERIAConvert.ToBoolean(dr_MobPrdMobileTestingStages["IsManual"]);
                // Runs only after the row fields are set, so it works on a filled CommonInfo. Any
                // error text it returns replaces ls_GeneralError and aborts the response before
                // the JSON is built.
                LANRERIAWebSaveDisplayCommonFunction.DisplayMasterCommon(or_ExtData, info.CommonInfo, out ls_GeneralError);
                if (!string.IsNullOrWhiteSpace(ls_GeneralError)) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ls_GeneralError)); }

                // The JSON is attached and the status switched to OK only on this success path.
                // Every earlier exit keeps the Error status.
                or_APIret.JsonDataTable = LANRERIAConvert.ClassToJson(info);
                return LANRERIAWebGenericFunction.ReturnOK(or_APIret);
            }
            catch (Exception e)
            {
                // An exception anywhere in the lookup or mapping gives an Error result whose
                // message is the exception text.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, e.Message));
            }
        }
        #endregion

        #region "Function For Mob Prd Mst Item Serial No Prefix Mapping"
        /// <summary>
        /// The whole list goes to the business function in one call. Only a null list is rejected
        /// here, so an empty list is passed on.
        /// </summary>
        public LANRERIAServiceRetObject SaveUpdate_MobPrdItemSerialNoPrefixMapping(List<LANRERIAWebMobPrdItemSerialNoPrefixMappingInfo> info_list)
        {
            if (info_list == null) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info_list")); }

            LANRERIAServiceRetObject or_APIret = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            APIExtendedData or_ExtData = APIExtendedData.GetExtendedData(or_APIret);
            if (or_ExtData == null) { return FWUtilityFunction.ReturnWithQuery(or_APIret); }

            return FWUtilityFunction.ReturnWithQuery(FWBusinessVerticleFunction.SaveUpdate_MobPrdItemSerialNoPrefixMapping(or_ExtData, info_list));
        }

        /// <summary>
        /// Returns every prefix mapping. The query gets an empty argument array, so no filter is
        /// applied and each returned row becomes one entry in the JSON array.
        /// </summary>
        public LANRERIAServiceRetObject Display_MobPrdItemSerialNoPrefixMapping()
        {
            string ls_GeneralError = string.Empty;
            LANRERIAServiceRetObject or_APIret = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            try
            {
                APIExtendedData or_ExtData = APIExtendedData.GetExtendedData(or_APIret);
                if (or_ExtData == null) { return FWUtilityFunction.ReturnWithQuery(or_APIret); }

                DataSet ids_MobPrdItemSerialNoPrefixMapping = LANRERIAWebDataUtility.GetData(LANRERIAGetQuerySubType.DisplayMobPrdMstItemSerialNoPrefixMapping, or_ExtData.db_name, new object[] { }, false, out ls_GeneralError, true);
                if (!string.IsNullOrWhiteSpace(ls_GeneralError)) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ls_GeneralError)); }
                // With no rows this returns Data Not Exist as an Error instead of an empty list.
                // Callers must treat that error as meaning no mappings exist.
                if (LANRERIAValidateData.IsNotValidDataSet(ids_MobPrdItemSerialNoPrefixMapping)) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Data Not Exist")); }
                List<LANRERIAWebMobPrdItemSerialNoPrefixMappingInfo> info_list = new List<LANRERIAWebMobPrdItemSerialNoPrefixMappingInfo>();

                // Entries keep the order in which the query returns the rows.
                foreach (DataRow dr_MobPrdItemSerialNoPrefixMapping in ids_MobPrdItemSerialNoPrefixMapping.Tables[0].Rows)
                {
                    LANRERIAWebMobPrdItemSerialNoPrefixMappingInfo info = new LANRERIAWebMobPrdItemSerialNoPrefixMappingInfo();
                    info.ID = LANRERIAConvert.ToString(dr_MobPrdItemSerialNoPrefixMapping["ID"]);
                    // Item is an id and name pair filled from the ItemID and ItemName columns of
                    // the same row.
                    info.Item.id = LANRERIAConvert.ToString(dr_MobPrdItemSerialNoPrefixMapping["ItemID"]);
                    info.Item.name = LANRERIAConvert.ToString(dr_MobPrdItemSerialNoPrefixMapping["ItemName"]);
                    info.Prefix = LANRERIAConvert.ToString(dr_MobPrdItemSerialNoPrefixMapping["Prefix"]);

                    info_list.Add(info);
                }
                or_APIret.JsonDataTable = LANRERIAConvert.ClassToJson(info_list);
                return LANRERIAWebGenericFunction.ReturnOK(or_APIret);
            }
            catch (Exception e)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, e.Message));
            }
        }
        #endregion

        #region "Function For Mob Prd Mst Mobile Version Mapping"
        /// <summary>
        /// MasterType and ItemID are passed through unchecked with the list. Only a null list is
        /// rejected.
        /// </summary>
        public LANRERIAServiceRetObject SaveUpdate_MobPrdMobileVersionMapping(LANRERIAMenuMaster MasterType, string ItemID, List<LANRERIAWebMobPrdMobileVersionMappingInfo> info_list)
        {
            if (info_list == null) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info_list")); }

            LANRERIAServiceRetObject or_APIret = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            APIExtendedData or_ExtData = APIExtendedData.GetExtendedData(or_APIret);
            if (or_ExtData == null) { return FWUtilityFunction.ReturnWithQuery(or_APIret); }

            return FWUtilityFunction.ReturnWithQuery(FWBusinessVerticleFunction.SaveUpdate_MobPrdMobileVersionMapping(or_ExtData, MasterType, ItemID, info_list));
        }

        /// <summary>
        /// Lists the version mappings for one item. ItemID goes to the query as a bare escaped
        /// argument, not as a prebuilt filter fragment, so the query template decides where the
        /// value is placed.
        /// </summary>
        public LANRERIAServiceRetObject Display_MobPrdMobileVersionMapping(LANRERIAMenuMaster MasterType, string ItemID)
        {
            string ls_GeneralError = string.Empty;
            LANRERIAServiceRetObject or_APIret = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            try
            {
                APIExtendedData or_ExtData = APIExtendedData.GetExtendedData(or_APIret);
                if (or_ExtData == null) { return FWUtilityFunction.ReturnWithQuery(or_APIret); }

                // A quote in ItemID is doubled and a backslash doubled before the value reaches
                // the query template.
                DataSet ids_ItemSerialNoPrefixMapping = LANRERIAWebDataUtility.GetData(LANRERIAGetQuerySubType.DisplayMobileVersionMapping, or_ExtData.db_name, new object[] { EscapeSqlValue(ItemID) }, false, out ls_GeneralError, true);
                if (!string.IsNullOrWhiteSpace(ls_GeneralError)) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ls_GeneralError)); }
                if (LANRERIAValidateData.IsNotValidDataSet(ids_ItemSerialNoPrefixMapping)) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Data Not Exist")); }
                List<LANRERIAWebMobPrdMobileVersionMappingInfo> info_list = new List<LANRERIAWebMobPrdMobileVersionMappingInfo>();

                // Each row gives one entry holding its ID and the mobile, software and PCB version
                // texts, copied without parsing.
                foreach (DataRow dr_ItemSerialNoPrefixMapping in ids_ItemSerialNoPrefixMapping.Tables[0].Rows)
                {
                    LANRERIAWebMobPrdMobileVersionMappingInfo info = new LANRERIAWebMobPrdMobileVersionMappingInfo();
                    info.ID = LANRERIAConvert.ToString(dr_ItemSerialNoPrefixMapping["ID"]);
                    info.MobileVersion = LANRERIAConvert.ToString(dr_ItemSerialNoPrefixMapping["MobileVersion"]);
                    info.SoftwareVersion = LANRERIAConvert.ToString(dr_ItemSerialNoPrefixMapping["SoftwareVersion"]);
                    info.PCBVersion = LANRERIAConvert.ToString(dr_ItemSerialNoPrefixMapping["PCBVersion"]);

                    info_list.Add(info);
                }
                or_APIret.JsonDataTable = LANRERIAConvert.ClassToJson(info_list);
                return LANRERIAWebGenericFunction.ReturnOK(or_APIret);
            }
            catch (Exception e)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, e.Message));
            }
        }
        #endregion

        #region "Function For Project Group"
        /// <summary>
        /// Checks only that info is non-null before handing it and the extended data to the
        /// business save function.
        /// </summary>
        public LANRERIAServiceRetObject SaveUpdate_ProjectGroupMaster(LANRERIAWebProjectGroupMasterInfo info)
        {
            if (info == null) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info_list")); }

            LANRERIAServiceRetObject or_APIret = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            APIExtendedData or_ExtData = APIExtendedData.GetExtendedData(or_APIret);
            if (or_ExtData == null) { return FWUtilityFunction.ReturnWithQuery(or_APIret); }

            return FWUtilityFunction.ReturnWithQuery(FWBusinessVerticleFunction.SaveUpdate_ProjectGroupMaster(or_ExtData, info));
        }

        /// <summary>
        /// Loads one project group by ID. The group and its six ledger references come from a
        /// single row of one query.
        /// </summary>
        public LANRERIAServiceRetObject Display_ProjectGroupMaster(string ID)
        {
            string ls_GeneralError = string.Empty;
            LANRERIAServiceRetObject or_APIret = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            try
            {
                APIExtendedData or_ExtData = APIExtendedData.GetExtendedData(or_APIret);
                if (or_ExtData == null) { return FWUtilityFunction.ReturnWithQuery(or_APIret); }

                // The filter is qualified with the PG alias, so it depends on the query naming the
                // project group table PG.
                DataSet ids_ProjectGroupMaster = LANRERIAWebDataUtility.GetData(LANRERIAGetQuerySubType.DisplayMstProjectGroup, or_ExtData.db_name, new object[] { " And PG.ID = '" + EscapeSqlValue(ID) + "'" }, false, out ls_GeneralError, true);
                if (!string.IsNullOrWhiteSpace(ls_GeneralError)) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ls_GeneralError)); }
                if (LANRERIAValidateData.IsNotValidDataSet(ids_ProjectGroupMaster)) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Data Not Exist")); }

                LANRERIAWebProjectGroupMasterInfo info = new LANRERIAWebProjectGroupMasterInfo();
                DataRow dr_ProjectGroupMaster = ids_ProjectGroupMaster.Tables[0].Rows[0];
                info.CommonInfo.ID = LANRERIAConvert.ToString(dr_ProjectGroupMaster["ID"]);
                info.CommonInfo.Code.Display(dr_ProjectGroupMaster);
                info.CommonInfo.Name = LANRERIAConvert.ToString(dr_ProjectGroupMaster["Name"]);
                info.CommonInfo.FLName = LANRERIAConvert.ToString(dr_ProjectGroupMaster["FLName"]);
                info.CommonInfo.Inactive = LANRERIAConvert.ToBoolean(dr_ProjectGroupMaster["Inactive"]);

                // Each ledger reference is set as an ID plus a display name from paired columns.
                // GLID and Ledger fill Ledger, SLID and SubLedger fill SubLedger, and the Ret and
                // Unbilled pairs fill the return and unbilled ledgers the same way.
                info.Ledger.SetValue(LANRERIAConvert.ToString(dr_ProjectGroupMaster["GLID"]), LANRERIAConvert.ToString(dr_ProjectGroupMaster["Ledger"]));
                info.SubLedger.SetValue(LANRERIAConvert.ToString(dr_ProjectGroupMaster["SLID"]), LANRERIAConvert.ToString(dr_ProjectGroupMaster["SubLedger"]));
                info.ReturnLedger.SetValue(LANRERIAConvert.ToString(dr_ProjectGroupMaster["GLIDRet"]), LANRERIAConvert.ToString(dr_ProjectGroupMaster["ReturnLedger"]));
                info.ReturnSubLedger.SetValue(LANRERIAConvert.ToString(dr_ProjectGroupMaster["SLIDRet"]), LANRERIAConvert.ToString(dr_ProjectGroupMaster["ReturnSubLedger"]));
                info.UnbilledSalesLedger.SetValue(LANRERIAConvert.ToString(dr_ProjectGroupMaster["UnbilledGLID"]), LANRERIAConvert.ToString(dr_ProjectGroupMaster["UnbilledSalesLedger"]));
                info.UnbilledSalesSubLedger.SetValue(LANRERIAConvert.ToString(dr_ProjectGroupMaster["UnbilledSLID"]), LANRERIAConvert.ToString(dr_ProjectGroupMaster["UnbilledSalesSubLedger"]));

                // Called after all ledger fields are set. An error here discards the mapped group
                // and returns only the error text.
                LANRERIAWebSaveDisplayCommonFunction.DisplayMasterCommon(or_ExtData, info.CommonInfo, out ls_GeneralError);
                if (!string.IsNullOrWhiteSpace(ls_GeneralError)) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ls_GeneralError)); }

                or_APIret.JsonDataTable = LANRERIAConvert.ClassToJson(info);
                return LANRERIAWebGenericFunction.ReturnOK(or_APIret);
            }
            catch (Exception e)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, e.Message));
            }
        }
        #endregion

        #region "Function For Project Master"
        /// <summary>
        /// Checks only that info is non-null. Saving is done entirely by
        /// FWBusinessVerticleFunction.SaveUpdate_ProjectMaster.
        /// </summary>
        public LANRERIAServiceRetObject SaveUpdate_ProjectMaster(LANRERIAWebProjectMasterInfo info)
        {
            if (info == null) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info")); }

            LANRERIAServiceRetObject or_APIret = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            APIExtendedData or_ExtData = APIExtendedData.GetExtendedData(or_APIret);
            if (or_ExtData == null) { return FWUtilityFunction.ReturnWithQuery(or_APIret); }

            return FWUtilityFunction.ReturnWithQuery(FWBusinessVerticleFunction.SaveUpdate_ProjectMaster(or_ExtData, info));
        }

        /// <summary>
        /// Unlike the other display methods, reading and mapping are delegated to
        /// FWBusinessVerticleFunction.Display_ProjectMaster. This method only turns its out error
        /// text or null result into an error response.
        /// </summary>
        public LANRERIAServiceRetObject Display_ProjectMaster(string ID)
        {
            // A null ID is rejected as InvalidInput before any extended data is fetched. An empty
            // string is still passed on.
            if (ID == null) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: ID")); }

            string ls_GeneralError = string.Empty;
            LANRERIAServiceRetObject or_APIret = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            try
            {
                APIExtendedData or_ExtData = APIExtendedData.GetExtendedData(or_APIret);
                if (or_ExtData == null) { return FWUtilityFunction.ReturnWithQuery(or_APIret); }
                LANRERIAWebProjectMasterInfo info = FWBusinessVerticleFunction.Display_ProjectMaster(or_ExtData, ID, out ls_GeneralError);
                if (!string.IsNullOrWhiteSpace(ls_GeneralError)) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ls_GeneralError)); }
                // A null info with no error text is treated as a missing record, which gives the
                // same Data Not Exist result as the other display methods.
                if (info == null) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Data Not Exist")); }

                or_APIret.JsonDataTable = LANRERIAConvert.ClassToJson(info);
                return LANRERIAWebGenericFunction.ReturnOK(or_APIret);
            }
            catch (Exception e)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, e.Message));
            }
        }
        #endregion

        #region "Function For Project Site"
        /// <summary>
        /// Checks only that info is non-null before delegating the save with the extended data.
        /// </summary>
        public LANRERIAServiceRetObject SaveUpdate_ProjectSiteMaster(LANRERIAWebProjectSiteMasterInfo info)
        {
            if (info == null) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info_list")); }

            LANRERIAServiceRetObject or_APIret = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            APIExtendedData or_ExtData = APIExtendedData.GetExtendedData(or_APIret);
            if (or_ExtData == null) { return FWUtilityFunction.ReturnWithQuery(or_APIret); }

            return FWUtilityFunction.ReturnWithQuery(FWBusinessVerticleFunction.SaveUpdate_ProjectSiteMaster(or_ExtData, info));
        }

        /// <summary>
        /// Loads one project site with its branch, address, site type and project. A null ID is
        /// rejected up front, unlike in the testing stage and project group display methods.
        /// </summary>
        public LANRERIAServiceRetObject Display_ProjectSiteMaster(string ID)
        {
            if (ID == null) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: ID")); }

            string ls_GeneralError = string.Empty;
            LANRERIAServiceRetObject or_APIret = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            try
            {
                APIExtendedData or_ExtData = APIExtendedData.GetExtendedData(or_APIret);
                if (or_ExtData == null) { return FWUtilityFunction.ReturnWithQuery(or_APIret); }

                // The filter names the MstProjectSite table explicitly, so it depends on the query
                // using that table name without an alias. The escaped ID goes inside the quotes.
                DataSet ids_ProjectSiteMaster = LANRERIAWebDataUtility.GetData(LANRERIAGetQuerySubType.DisplayMstProjectSite, or_ExtData.db_name, new object[] { " And MstProjectSite.ID = '" + EscapeSqlValue(ID) + "' " }, false, out ls_GeneralError, true);
                if (!string.IsNullOrWhiteSpace(ls_GeneralError)) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ls_GeneralError)); }
                if (LANRERIAValidateData.IsNotValidDataSet(ids_ProjectSiteMaster)) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Data Not Exist")); }

                DataRow dr_ProjectSiteMaster = ids_ProjectSiteMaster.Tables[0].Rows[0];
                LANRERIAWebProjectSiteMasterInfo info = new LANRERIAWebProjectSiteMasterInfo();

                info.CommonInfo.ID = LANRERIAConvert.ToString(dr_ProjectSiteMaster["ID"]);
                info.CommonInfo.Name = LANRERIAConvert.ToString(dr_ProjectSiteMaster["Name"]);
                info.CommonInfo.Code.Display(dr_ProjectSiteMaster);
                // Branch and the City, State, Country, SiteType and Project references below are
                // each set as an id and name pair from two columns of the row.
                info.Branch.SetValue(LANRERIAConvert.ToString(dr_ProjectSiteMaster["BranchID"]), LANRERIAConvert.ToString(dr_ProjectSiteMaster["BranchName"]));
                info.Address.Address1 = LANRERIAConvert.ToString(dr_ProjectSiteMaster["Address1"]);
                info.Address.Address2 = LANRERIAConvert.ToString(dr_ProjectSiteMaster["Address2"]);
                info.Address.Address3 = LANRERIAConvert.ToString(dr_ProjectSiteMaster["Address3"]);
                // The PIN property is filled from the Pin column, and Cell, Phone and Fax come
                // from CellNo, PhoneNo and FaxNo.
                info.Address.PIN = LANRERIAConvert.ToString(dr_ProjectSiteMaster["Pin"]);
                info.Address.City.SetValue(LANRERIAConvert.ToString(dr_ProjectSiteMaster["CityID"]), LANRERIAConvert.ToString(dr_ProjectSiteMaster["CityName"]));
                info.Address.State.SetValue(LANRERIAConvert.ToString(dr_ProjectSiteMaster["StateID"]), LANRERIAConvert.ToString(dr_ProjectSiteMaster["StateName"]));
                info.Address.Country.SetValue(LANRERIAConvert.ToString(dr_ProjectSiteMaster["CountryID"]), LANRERIAConvert.ToString(dr_ProjectSiteMaster["CountryName"]));
                info.Address.Cell = LANRERIAConvert.ToString(dr_ProjectSiteMaster["CellNo"]);
                info.Address.Phone = LANRERIAConvert.ToString(dr_ProjectSiteMaster["PhoneNo"]);
                info.Address.Fax = LANRERIAConvert.ToString(dr_ProjectSiteMaster["FaxNo"]);
                info.Address.Email = LANRERIAConvert.ToString(dr_ProjectSiteMaster["Email"]);
                info.SiteType.SetValue(LANRERIAConvert.ToString(dr_ProjectSiteMaster["SiteTypeID"]), LANRERIAConvert.ToString(dr_ProjectSiteMaster["SiteTypeName"]));
                info.Project.SetValue(LANRERIAConvert.ToString(dr_ProjectSiteMaster["ProjectID"]), LANRERIAConvert.ToString(dr_ProjectSiteMaster["Project"]));
                // Longitude and Latitude are kept as strings, copied as read with no numeric
                // parsing or range check.
                info.Address.Longitude = LANRERIAConvert.ToString(dr_ProjectSiteMaster["Longitude"]);
                info.Address.Latitude = LANRERIAConvert.ToString(dr_ProjectSiteMaster["Latitude"]);

                // Runs last, after the address and references are filled. An error here returns
                // only the error text.
                LANRERIAWebSaveDisplayCommonFunction.DisplayMasterCommon(or_ExtData, info.CommonInfo, out ls_GeneralError);
                if (!string.IsNullOrWhiteSpace(ls_GeneralError)) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ls_GeneralError)); }

                or_APIret.JsonDataTable = LANRERIAConvert.ClassToJson(info);
                return LANRERIAWebGenericFunction.ReturnOK(or_APIret);
            }
            catch (Exception e)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, e.Message));
            }
        }
        #endregion

        #region "Function For Project Team Mapping"
        /// <summary>
        /// The team and the master type are passed through with the list unchecked. Only a null
        /// list is rejected.
        /// </summary>
        public LANRERIAServiceRetObject SaveUpdate_ProjectTeamMappingMaster(LANRERIAMenuMaster MasterType, IDName ProjectTeam, List<LANRERIAWebProjectTeamMappingMasterInfo> info_list)
        {
            if (info_list == null) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info_list")); }

            LANRERIAServiceRetObject or_APIret = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            APIExtendedData or_ExtData = APIExtendedData.GetExtendedData(or_APIret);
            if (or_ExtData == null) { return FWUtilityFunction.ReturnWithQuery(or_APIret); }

            return FWUtilityFunction.ReturnWithQuery(FWBusinessVerticleFunction.SaveUpdate_ProjectTeamMappingMaster(or_ExtData, MasterType, ProjectTeam, info_list));
        }

        /// <summary>
        /// Lists the employees mapped to one project team for the given master type. The team ID
        /// and the master type are both query arguments, so the same team can hold different lists
        /// per master type.
        /// </summary>
        public LANRERIAServiceRetObject Display_ProjectTeamMappingMaster(LANRERIAMenuMaster MasterType, string ProjectTeamID)
        {
            string ls_GeneralError = string.Empty;
            LANRERIAServiceRetObject or_APIret = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            try
            {
                APIExtendedData or_ExtData = APIExtendedData.GetExtendedData(or_APIret);
                if (or_ExtData == null) { return FWUtilityFunction.ReturnWithQuery(or_APIret); }

                // MasterType.GetHashCode() supplies the enum as a number. For an int-based enum
                // that number is its underlying value. ProjectTeamID is escaped before it is
                // passed.
                DataSet ids_ProjectTeamMappingMaster = LANRERIAWebDataUtility.GetData(LANRERIAGetQuerySubType.DisplayProjectTeamMapping, or_ExtData.db_name, new object[] { EscapeSqlValue(ProjectTeamID), MasterType.GetHashCode() }, false, out ls_GeneralError, true);
                if (!string.IsNullOrWhiteSpace(ls_GeneralError)) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ls_GeneralError)); }
                if (LANRERIAValidateData.IsNotValidDataSet(ids_ProjectTeamMappingMaster)) { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Data Not Exist")); }

                List<LANRERIAWebProjectTeamMappingMasterInfo> info_list = new List<LANRERIAWebProjectTeamMappingMasterInfo>();
                foreach (DataRow dr_ProjectTeamMappingMaster in ids_ProjectTeamMappingMaster.Tables[0].Rows)
                {
                    LANRERIAWebProjectTeamMappingMasterInfo info = new LANRERIAWebProjectTeamMappingMasterInfo();
                    info.ID = LANRERIAConvert.ToString(dr_ProjectTeamMappingMaster["ID"]);
                    // The employee ID comes from the SalesManID column and the name from
                    // EmployeeName.
                    info.Employee.SetValue(LANRERIAConvert.ToString(dr_ProjectTeamMappingMaster["SalesManID"]), LANRERIAConvert.ToString(dr_ProjectTeamMappingMaster["EmployeeName"]));

                    info_list.Add(info);
                }
                or_APIret.JsonDataTable = LANRERIAConvert.ClassToJson(info_list);
                return LANRERIAWebGenericFunction.ReturnOK(or_APIret);
            }
            catch (Exception e)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, e.Message));
            }
        }
        #endregion

        /// <summary>
        /// Prepares text for a single-quoted SQL literal. Backslashes are doubled first and single
        /// quotes second, so the quotes added in step two are never touched by step one. For
        /// example, a\'b becomes a\\''b. Null is returned as null, and concatenation then turns it
        /// into empty text.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            if (value == null) { return null; }
            return value.Replace("\\", "\\\\").Replace("'", "''");
        }
    }
}
