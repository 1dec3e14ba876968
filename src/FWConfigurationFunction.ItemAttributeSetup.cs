/*
 * Replaces and reads attribute configuration rows for a menu or document type. Each of the four
 * save methods builds one batch for LANRERIAWebDataUtility.SetData. The batch starts with a
 * DeleteConAttributeConfig command keyed by the master type's numeric code and the first entry's
 * parent ID, then adds one SaveConAttributeConfig command per entry, each with a 21-slot
 * positional parameter array, so a save rewrites that parent's rows as a whole. Sequence is
 * written minus one, and the read path adds one back when it maps Sequence.
 * Display_SDAttributeBehaviour first calls DisplaySDAttributeBehaviour to pick one attribute
 * behaviour, then loads default sub-items and then item mappings, returning null as soon as a
 * lookup reports error text or anything throws.
 */
using System;
using System.Collections.Generic;
using LANRERIAIntUtility;
using System.Data;
using System.Linq;

namespace SyreZa
{
    internal static partial class FWConfigurationFunction
    {
        //Save Update_ItemSubDetailAttributeSetup section Start
        internal static LANRERIAServiceRetObject SaveUpdate_ItemSubDetailAttributeSetup(APIExtendedData apiData, LANRERIAMenuMaster MasterType, List<LANRERIAWebItemSubDetailAttributeSetupInfo> info_list)
        {
            // A null list is rejected before any work. An empty list passes this check but fails
            // at info_list[0] below, so it ends in the catch and nothing is sent.
            if (info_list == null)
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InputInfoMissing, "InvalidInput: info_list");

            LANRERIAServiceRetObject ret_val = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            // lstSetData collects the whole batch so the delete and all saves reach SetData in a
            // single call.
            List<SetDataInfo> lstSetData = new List<SetDataInfo>();
            string strAdHocSQl = string.Empty;

            try
            {
                // The delete goes first in the batch so the saves below re-create the rows for
                // this master type and parent. It is keyed only by the first entry's ParentID, so
                // old rows of any other parent in the list are not cleared here.
                // MasterType.GetHashCode() supplies the enum's code, which for an int-based enum
                // is its numeric value.
                lstSetData.Add(new SetDataInfo(DatabaseType.Primary, FCADBQueries.LANRERIASetQuerySubType.DeleteConAttributeConfig, new QueryParamML[]{
                    new QueryParamML(ParamTypeML.qpmlInt, MasterType.GetHashCode(),0),
                    new QueryParamML(ParamTypeML.qpmlGuid, info_list[0].ParentID, 0)//same parent ID for all rows
                }));

                // One save command is added per entry, in list order, after the delete.
                foreach (LANRERIAWebItemSubDetailAttributeSetupInfo item in info_list)
                {
                    // Cleaning runs on each entry before its fields are read into the parameters,
                    // so any values it adjusts are the ones saved.
                    item.SetDefaultValuesAndCleanData();
                    // The 21 parameters are positional and follow one layout across all four save
                    // methods, so inserting or reordering a slot shifts every later value.
                    // Sequence is stored zero-based: Sequence 3 is written as 2, and the read path
                    // adds 1 back. DependentType and DocumentType are each sent twice, as numeric
                    // code and as name. AllowBlank and PartOfUPC (slot 19) go in as 1 or 0
                    // integers.
                    lstSetData.Add(new SetDataInfo(DatabaseType.Primary, FCADBQueries.LANRERIASetQuerySubType.SaveConAttributeConfig, new QueryParamML[]{
                        new QueryParamML(ParamTypeML.qpmlGuid,item.ID,0),
                        new QueryParamML(ParamTypeML.qpmlInt,MasterType.GetHashCode(),0),
                        new QueryParamML(ParamTypeML.qpmlGuid,item.ParentID,0),
                        new QueryParamML(ParamTypeML.qpmlInt,item.Sequence-1,0),
                        new QueryParamML(ParamTypeML.qpmlString,item.Description,0),
                        new QueryParamML(ParamTypeML.qpmlInt,item.DependentType.GetHashCode(),0),
                        new QueryParamML(ParamTypeML.qpmlString,item.DependentType.ToString(),0),
                        new QueryParamML(ParamTypeML.qpmlInt,item.ApplicableFor.GetHashCode(),0),//stored in FCANDocumentSubDetailFieldTrans table, AskInDoc Column
                        new QueryParamML(ParamTypeML.qpmlInt,item.DocumentType.GetHashCode(),0),
                        new QueryParamML(ParamTypeML.qpmlString,item.DocumentType.ToString(),0),
                        new QueryParamML(ParamTypeML.qpmlInt, 0, 0),
                        new QueryParamML(ParamTypeML.qpmlInt, 0, 0),
                        new QueryParamML(ParamTypeML.qpmlInt, 1, 0),//defaults to 1
                        new QueryParamML(ParamTypeML.qpmlInt, item.AllowBlank?1:0,0),
                        new QueryParamML(ParamTypeML.qpmlInt,0,0),
                        new QueryParamML(ParamTypeML.qpmlGuid,Guid.Empty,0),
                        new QueryParamML(ParamTypeML.qpmlInt,0,0),
                        new QueryParamML(ParamTypeML.qpmlInt,0,0),
                        new QueryParamML(ParamTypeML.qpmlInt,item.PartOfUPC?1:0,0),
                        new QueryParamML(ParamTypeML.qpmlInt,0,0),
                        new QueryParamML(ParamTypeML.qpmlInt,item.FilterBasedOn.GetHashCode(),0),
                    }));
                }

                // SetData receives the delete and all saves as one list, so success or failure is
                // whatever SetData reports for the batch, passed through ReturnWithQuery.
                return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(apiData, lstSetData));
            }
            catch (Exception ex)
            {
                // Any exception, including the index error from an empty list, becomes an Error
                // result carrying the exception message and goes through the same ReturnWithQuery
                // wrapper as a normal result.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message));
            }
        }
        //Save Update_ItemSubDetailAttributeSetup section End

        //Save Update_ItemMultiDetailAttributeSetup section Start
        internal static LANRERIAServiceRetObject SaveUpdate_ItemMultiDetailAttributeSetup(APIExtendedData apiData, LANRERIAWebItemMultiDetailAttributeSetupInfo info)
        {
            // Only info itself is checked for null. A null or empty info.Detail throws below and
            // is turned into an Error result by the catch.
            if (info == null)
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InputInfoMissing, "InvalidInput: info");

            LANRERIAServiceRetObject ret_val = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            List<SetDataInfo> lstSetData = new List<SetDataInfo>();
            string strAdHocSQl = string.Empty;

            try
            {
                // Unlike the other save methods, the master type is fixed to
                // meSalesStockWiseLevelSetupVariantDetail rather than passed in, and the parent
                // comes from the first detail row.
                lstSetData.Add(new SetDataInfo(DatabaseType.Primary, FCADBQueries.LANRERIASetQuerySubType.DeleteConAttributeConfig, new QueryParamML[]{
                    new QueryParamML(ParamTypeML.qpmlInt, LANRERIAMenuMaster.meSalesStockWiseLevelSetupVariantDetail.GetHashCode(),0),
                    new QueryParamML(ParamTypeML.qpmlGuid, info.Detail[0].ParentID, 0)//same parent ID for all rows
                }));

                foreach (LANRERIAWebItemMultiDetailAttributeSetupDetail detail in info.Detail)
                {
                    // Cleaning is applied to the whole info object, not to the current detail, and
                    // runs again on every pass. Any values it sets on info are therefore in place
                    // before the first row is built.
                    info.SetDefaultValuesAndCleanData();
                    // This uses the same 21-slot layout, but several slots carry info-level values
                    // shared by every row: OutwardSelection in slot 11, Length as a double in slot
                    // 15 and MultiDetailOption in slot 18. Per-row slots add Axis in slot 17 and
                    // ControlWidth in slot 20. AllowBlank is sent as a bool rather than a 1/0
                    // integer.
                    lstSetData.Add(new SetDataInfo(DatabaseType.Primary, FCADBQueries.LANRERIASetQuerySubType.SaveConAttributeConfig, new QueryParamML[]{
                        new QueryParamML(ParamTypeML.qpmlGuid,detail.ID,0),
                        new QueryParamML(ParamTypeML.qpmlInt,LANRERIAMenuMaster.meSalesStockWiseLevelSetupVariantDetail.GetHashCode(),0),
                        new QueryParamML(ParamTypeML.qpmlGuid,detail.ParentID,0),
                        new QueryParamML(ParamTypeML.qpmlInt,detail.Sequence-1,0),
                        new QueryParamML(ParamTypeML.qpmlString,detail.Description,0),
                        new QueryParamML(ParamTypeML.qpmlInt,detail.DependentType.GetHashCode(),0),
                        new QueryParamML(ParamTypeML.qpmlString,detail.DependentType.ToString(),0),
                        new QueryParamML(ParamTypeML.qpmlInt,detail.ApplicableFor.GetHashCode(),0),//stored in FCANDocumentSubDetailFieldTrans table, AskInDoc Column
                        new QueryParamML(ParamTypeML.qpmlInt,detail.DocumentType.GetHashCode(),0),
                        new QueryParamML(ParamTypeML.qpmlString,detail.DocumentType.ToString(),0),
                        new QueryParamML(ParamTypeML.qpmlInt,info.OutwardSelection.GetHashCode(),0),
                        new QueryParamML(ParamTypeML.qpmlInt, 0, 0),
                        new QueryParamML(ParamTypeML.qpmlInt, 1, 0),//defaults to 1
                        new QueryParamML(ParamTypeML.qpmlBool, detail.AllowBlank,0),
                        new QueryParamML(ParamTypeML.qpmlDouble, info.Length, 0),
                        new QueryParamML(ParamTypeML.qpmlGuid,Guid.Empty,0),
                        new QueryParamML(ParamTypeML.qpmlInt,detail.Axis.GetHashCode(),0),
                        new QueryParamML(ParamTypeML.qpmlInt,info.MultiDetailOption.GetHashCode(),0),
                        new QueryParamML(ParamTypeML.qpmlInt,0,0),
                        new QueryParamML(ParamTypeML.qpmlInt,detail.ControlWidth,0),
                        new QueryParamML(ParamTypeML.qpmlInt,detail.FilterBasedOn.GetHashCode(),0),
                    }));
                }
                // The delete and all detail saves travel as one SetData batch, as in the
                // sub-detail save.
                return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(apiData, lstSetData));

            }
            catch (Exception ex)
            {
                // Exceptions, such as a null Detail list, return an Error result with the
                // exception message.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message));
            }
        }
        //Save Update_ItemMultiDetailAttributeSetup section End


        //Save Update_ItemAttributeSetup section Start
        internal static LANRERIAServiceRetObject SaveUpdate_ItemAttributeSetup(APIExtendedData apiData, LANRERIAMenuMaster MasterType, List<LANRERIAWebItemAttributeSetupInfo> info_list)
        {
            // This uses the same guard as the other list-based saves: null is rejected here, while
            // an empty list fails at info_list[0] and lands in the catch.
            if (info_list == null)
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InputInfoMissing, "InvalidInput: info_list");

            LANRERIAServiceRetObject ret_val = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            List<SetDataInfo> lstSetData = new List<SetDataInfo>();
            string strAdHocSQl = string.Empty;

            try
            {
                // Clears the existing rows for this master type and the first entry's parent
                // before the saves in the same batch are applied.
                lstSetData.Add(new SetDataInfo(DatabaseType.Primary, FCADBQueries.LANRERIASetQuerySubType.DeleteConAttributeConfig, new QueryParamML[]{
                    new QueryParamML(ParamTypeML.qpmlInt,MasterType.GetHashCode(),0),
                    new QueryParamML(ParamTypeML.qpmlGuid, info_list[0].ParentID, 0)//same parent ID for all rows
                }));

                foreach (LANRERIAWebItemAttributeSetupInfo item in info_list)
                {
                    item.SetDefaultValuesAndCleanData();
                    // Plain attribute rows use the shared layout but leave the dependent-type
                    // slots 6 and 7 and the applicable-for slot 8 as 0 or empty, and they zero
                    // slot 19, where the sub-detail save puts PartOfUPC. Only ID, parent,
                    // sequence, description, document type, AllowBlank and FilterBasedOn vary, and
                    // AllowBlank is sent as a bool here.
                    lstSetData.Add(new SetDataInfo(DatabaseType.Primary, FCADBQueries.LANRERIASetQuerySubType.SaveConAttributeConfig, new QueryParamML[]{
                        new QueryParamML(ParamTypeML.qpmlGuid,item.ID,0),
                        new QueryParamML(ParamTypeML.qpmlInt,MasterType.GetHashCode(),0),
                        new QueryParamML(ParamTypeML.qpmlGuid,item.ParentID,0),
                        new QueryParamML(ParamTypeML.qpmlInt,item.Sequence-1,0),
                        new QueryParamML(ParamTypeML.qpmlString,item.Description,0),
                        new QueryParamML(ParamTypeML.qpmlInt,0,0),
                        new QueryParamML(ParamTypeML.qpmlString,"",0),
                        new QueryParamML(ParamTypeML.qpmlInt,0,0),//stored in AskInDoc, FCANDocumentSubDetailFieldTrans table
                        new QueryParamML(ParamTypeML.qpmlInt,item.DocumentType.GetHashCode(),0),
                        new QueryParamML(ParamTypeML.qpmlString,item.DocumentType.ToString(),0),
                        new QueryParamML(ParamTypeML.qpmlInt,0,0),
                        new QueryParamML(ParamTypeML.qpmlInt,0,0),
                        new QueryParamML(ParamTypeML.qpmlInt,1,0),
                        new QueryParamML(ParamTypeML.qpmlBool,item.AllowBlank,0),
                        new QueryParamML(ParamTypeML.qpmlInt,0,0),
                        new QueryParamML(ParamTypeML.qpmlGuid,Guid.Empty,0),
                        new QueryParamML(ParamTypeML.qpmlInt,0,0),
                        new QueryParamML(ParamTypeML.qpmlInt,0,0),
                        new QueryParamML(ParamTypeML.qpmlInt,0,0),
                        new QueryParamML(ParamTypeML.qpmlInt,0,0),
                        new QueryParamML(ParamTypeML.qpmlInt,item.FilterBasedOn.GetHashCode(),0),
                    }));
                }

                // The batch result from SetData is handed back through ReturnWithQuery.
                return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(apiData, lstSetData));
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message));
            }
        }
        //Save Update_ItemAttributeSetup section End


        //Save Update_ItemExtraFieldsSetup section Start
        internal static LANRERIAServiceRetObject SaveUpdate_ItemExtraFieldsSetup(APIExtendedData apiData, LANRERIAMenuMaster MasterType, List<LANRERIAWebItemExtraFieldsSetupInfo> info_list)
        {
            // Null is rejected here. An empty list, or an entry whose Parent is null, throws
            // below, and the catch turns it into an Error result.
            if (info_list == null)
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InputInfoMissing, "InvalidInput: info_list");

            LANRERIAServiceRetObject ret_val = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            List<SetDataInfo> lstSetData = new List<SetDataInfo>();
            string strAdHocSQl = string.Empty;

            try
            {
                // The parent ID is read from Parent.id rather than a ParentID property. The delete
                // still uses only the first entry's value.
                lstSetData.Add(new SetDataInfo(DatabaseType.Primary, FCADBQueries.LANRERIASetQuerySubType.DeleteConAttributeConfig, new QueryParamML[]{
                    new QueryParamML(ParamTypeML.qpmlInt, MasterType.GetHashCode(),0),
                    new QueryParamML(ParamTypeML.qpmlGuid, info_list[0].Parent.id, 0)//same parent ID for all rows
                }));

                foreach (LANRERIAWebItemExtraFieldsSetupInfo item in info_list)
                {
                    item.SetDefaultValuesAndCleanData();
                    // Extra fields leave the dependent-type and document-type slots 6 to 10 empty.
                    // They place FieldType in slot 11 and AskInDoc in slot 12, where the other
                    // saves hold zeros or info-level values. AllowBlank is sent as 1 or 0,
                    // FilterBasedOn is left at 0 in slot 21, and Sequence is again written minus
                    // one.
                    lstSetData.Add(new SetDataInfo(DatabaseType.Primary, FCADBQueries.LANRERIASetQuerySubType.SaveConAttributeConfig, new QueryParamML[]{
                        new QueryParamML(ParamTypeML.qpmlGuid,item.ID,0),
                        new QueryParamML(ParamTypeML.qpmlInt,MasterType.GetHashCode(),0),
                        new QueryParamML(ParamTypeML.qpmlGuid,item.Parent.id,0),
                        new QueryParamML(ParamTypeML.qpmlInt,item.Sequence-1,0),
                        new QueryParamML(ParamTypeML.qpmlString,item.Description,0),
                        new QueryParamML(ParamTypeML.qpmlInt,0,0),
                        new QueryParamML(ParamTypeML.qpmlString,"",0),
                        new QueryParamML(ParamTypeML.qpmlInt,0,0),
                        new QueryParamML(ParamTypeML.qpmlInt, 0, 0),
                        new QueryParamML(ParamTypeML.qpmlString,"",0),
                        new QueryParamML(ParamTypeML.qpmlInt,item.FieldType.GetHashCode(),0),//FCANDocumentSubDetailFieldTrans
                        new QueryParamML(ParamTypeML.qpmlInt,item.AskInDoc.GetHashCode(),0),//LANRERIADocumentSetupMasterExtraFields
                        new QueryParamML(ParamTypeML.qpmlInt,1,0),
                        new QueryParamML(ParamTypeML.qpmlInt,item.AllowBlank?1:0,0),//LANRERIADocumentSetupMasterExtraFields
                        new QueryParamML(ParamTypeML.qpmlInt,0,0),
                        new QueryParamML(ParamTypeML.qpmlGuid,Guid.Empty,0),
                        new QueryParamML(ParamTypeML.qpmlInt,0,0),
                        new QueryParamML(ParamTypeML.qpmlInt,0,0),
                        new QueryParamML(ParamTypeML.qpmlInt,0,0),
                        new QueryParamML(ParamTypeML.qpmlInt,0,0),
                        new QueryParamML(ParamTypeML.qpmlInt,0,0),
                    }));
                }
                return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(apiData, lstSetData));
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message));
            }
        }
        //Save Update_ItemExtraFieldsSetup section End

        // Display_SDAttributeBehaviour starts
        internal static FCANDocumentItemProperty Display_SDAttributeBehaviour(APIExtendedData apiData, LANRERIAMenuMaster DocumentType, out string strErrorInfo)
        {
            // Each GetData call below overwrites strErrorInfo, so after a null return it holds the
            // error of the lookup that failed. A null returned from the catch leaves whatever the
            // last call wrote, which may be empty.
            strErrorInfo = string.Empty;
            try
            {
                FCANDocumentItemProperty documentItemProperty = new FCANDocumentItemProperty();

                // The behaviour lookup runs first and fills AttributeBehaviour and its attribute
                // lists on the shared object. If it reports error text, nothing else is queried.
                DisplaySDAttributeBehaviour(apiData, DocumentType, documentItemProperty, out strErrorInfo);
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                    return null;

                // Default sub-items are filtered by division and by an appended text clause
                // holding the document type's integer value; for example, type 12 gives " And
                // ObjectID = 12".
                DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectDefaultSubItem,
                    apiData.db_name,
                    new object[] {
                        apiData.division_id,
                        " And ObjectID = "+(int)DocumentType+""
                     }, false, out strErrorInfo, true);

                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                    return null;

                // The list is created only when IsNotValidDataSet reports false; otherwise
                // DefaultSubItemListGroupwise stays as the object's constructor left it.
                if (!LANRERIAValidateData.IsNotValidDataSet(ds))
                {
                    documentItemProperty.DefaultSubItemListGroupwise = new List<FCANDocumentDefaultSubItemGroupwise>();
                    foreach (DataRow row in ds.Tables[0].Rows)
                    {
                        FCANDocumentDefaultSubItemGroupwise _default_subitem = new FCANDocumentDefaultSubItemGroupwise();
                        _default_subitem.group.id = LANRERIAConvert.ToString(row["GroupID"]);
                        _default_subitem.group.name = LANRERIAConvert.ToString(row["GroupName"]);
                        _default_subitem.subitem.id = LANRERIAConvert.ToString(row["SubItemID"]);
                        _default_subitem.subitem.name = LANRERIAConvert.ToString(row["SubItemName"]);
                        documentItemProperty.DefaultSubItemListGroupwise.Add(_default_subitem);
                    }
                }

                // Item mappings are looked up by the document type's integer alone, without the
                // division filter used for sub-items.
                DataSet dsAttributes = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectMapObjectItemExtin,
                    apiData.db_name,
                    new object[] {
                        (int)DocumentType
                     }, false, out strErrorInfo, true);

                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                    return null;

                // As with sub-items, ItemExtinList is created only when the dataset is reported
                // valid.
                if (!LANRERIAValidateData.IsNotValidDataSet(dsAttributes))
                {
                    documentItemProperty.ItemExtinList = new List<FCANDocumentItemExtin>();
                    foreach (DataRow row in dsAttributes.Tables[0].Rows)
                    {
                        FCANDocumentItemExtin item_extin = new FCANDocumentItemExtin();
                        item_extin.group_id = LANRERIAConvert.ToString(row["GroupID"]);
                        // The save methods store Sequence zero-based, so 1 is added here: a stored
                        // 0 becomes index 1.
                        item_extin.index = LANRERIAConvert.ToInt32(row["Sequence"]) + 1;
                        documentItemProperty.ItemExtinList.Add(item_extin);
                    }
                }
                // Reaching here means all three lookups reported no error text, even if some of
                // them returned no rows.
                return documentItemProperty;
            }
            catch { return null; }
        }

        private static void DisplaySDAttributeBehaviour(APIExtendedData apiData, LANRERIAMenuMaster DocumentType, FCANDocumentItemProperty DocumentItemProperty, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;
            // Behaviour setup rows are read for the current division and for
            // LANRERIAGuidConstants.DefCombinedDivisionID, and limited to this document type by
            // the " And D.ObjectID = N" clause.
            DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayDocumentSetupDefaultSDAttribute,
                    apiData.db_name,
                    new object[] {
                        apiData.division_id,
                        LANRERIAGuidConstants.DefCombinedDivisionID,
                        " And D.ObjectID = "+(int)DocumentType+""
                     }, false, out strErrorInfo, true);

            // On error, AttributeBehaviour is left untouched; the caller sees the non-empty
            // strErrorInfo and returns null.
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
                return;

            // When the dataset has no usable rows, the behaviour is Default and no attribute list
            // is built.
            if (LANRERIAValidateData.IsNotValidDataSet(ds))
                DocumentItemProperty.AttributeBehaviour = FCASDAttributeBehaviourForUI.Default;
            else
            {
                // SetupType rows are checked in a fixed order: DefaultAllGroups first, and only
                // when none exist, OrderEntrySkipOrDefaultSDAttributesForAllGroups. When both
                // types are present, the second set is ignored.
                DataRow[] newFiltdata = ds.Tables[0].Select("SetupType = " + (int)LANRERIAAttributeBehaviourSetupType.DefaultAllGroups);
                if (newFiltdata != null && newFiltdata.Length > 0)
                {
                    DocumentItemProperty.AttributeBehaviour = FCASDAttributeBehaviourForUI.DefaultAttributesForAllGroups;
                    DocumentItemProperty.DefaultSDAttributeList_forGroup = new List<FCANDocumentDefaultSDAttribute>();
                    foreach (DataRow row in newFiltdata)
                    {
                        FCANDocumentDefaultSDAttribute _default_sdattribute = new FCANDocumentDefaultSDAttribute();
                        _default_sdattribute.group.id = LANRERIAConvert.ToString(row["GroupID"]);
                        _default_sdattribute.group.name = LANRERIAConvert.ToString(row["GroupName"]);
                        _default_sdattribute.attribute.id = LANRERIAConvert.ToString(row["AttribID"]);
                        _default_sdattribute.attribute.name = LANRERIAConvert.ToString(row["AttribName"]);
                        // AttribIndex is shifted to one-based here, so a stored 0 becomes 1.
                        _default_sdattribute.attribute_index = LANRERIAConvert.ToInt32(row["AttribIndex"]) + 1;

                        DocumentItemProperty.DefaultSDAttributeList_forGroup.Add(_default_sdattribute);
                    }
                }
                else
                {
                    // Reached only when no DefaultAllGroups rows exist.
                    newFiltdata = ds.Tables[0].Select("SetupType = " + (int)LANRERIAAttributeBehaviourSetupType.OrderEntrySkipOrDefaultSDAttributesForAllGroups);
                    // If neither setup type has rows, the behaviour falls to None even though the
                    // dataset held rows.
                    if (newFiltdata != null && newFiltdata.Length > 0)
                    {
                        DocumentItemProperty.AttributeBehaviour = FCASDAttributeBehaviourForUI.OrderEntry_SkipOrDefaultAttributesForAllGroups;
                        DocumentItemProperty.SkipOrDefaultSDAttributeList_AllGroups = new List<FCANDocumentDefaultSDAttribute>();
                        foreach (DataRow row in newFiltdata)
                        {
                            FCANDocumentDefaultSDAttribute _skip_or_default_sdattribute = new FCANDocumentDefaultSDAttribute();
                            // Unlike the all-groups branch, AttribIndex is copied without adding
                            // 1, so a stored 0 stays 0, and no group id or name is set on these
                            // entries.
                            _skip_or_default_sdattribute.attribute_index = LANRERIAConvert.ToInt32(row["AttribIndex"]);
                            // Only a SkipAttribute value of exactly 1 marks the attribute as
                            // skipped; 0 or any other value leaves skip false.
                            _skip_or_default_sdattribute.skip = LANRERIAConvert.ToInt32(row["SkipAttribute"]) == 1;
                            _skip_or_default_sdattribute.attribute.id = LANRERIAConvert.ToString(row["AttribID"]);
                            _skip_or_default_sdattribute.attribute.name = LANRERIAConvert.ToString(row["AttribName"]);
                            DocumentItemProperty.SkipOrDefaultSDAttributeList_AllGroups.Add(_skip_or_default_sdattribute);
                        }
                    }
                    else
                        DocumentItemProperty.AttributeBehaviour = FCASDAttributeBehaviourForUI.None;
                }
            }
        }
        // Display_SDAttributeBehaviour end
    }
}
