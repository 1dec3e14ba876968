/*
 * Holds the configuration service's operations for one company database. ClearMismatch repairs or
 * clears stored attribute references according to a menu type. The Display methods turn query rows
 * into info objects or tables and return them as JSON. The save and integration methods hand their
 * work to FWConfigurationFunction. Every method first resolves APIExtendedData from a fatal-error
 * return object and gives that object back when resolution yields null, so callers get "Error"
 * with ErrorFatal before any database work happens.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

using LANRERIAIntUtility;
using Integration;

namespace SyreZa
{
    public partial class FWConfigurationService : IFWConfigurationInterface
    {
        /// <summary>
        /// Does one repair job chosen by MismatchType and returns None with an empty message on
        /// success. Any menu type not listed in the switch does no work and still reports success.
        /// Each write job is queued in set_data_info and run by LANRERIAWebDataUtility.SetData. The
        /// first failing SetData result is returned at once, so later passes never run.
        /// GetExtendedData is called before the try block, so only later steps are turned into
        /// ErrorFatal messages by the catch.
        /// </summary>
        public LANRERIAServiceRetObject ClearMismatch(LANRERIAMenuMaster MismatchType)
        {
            LANRERIAServiceRetObject rtn_msg = new LANRERIAServiceRetObject(LANRERIAServiceError.ErrorFatal, "Error");
            APIExtendedData api_ext_data = APIExtendedData.GetExtendedData(rtn_msg);
            if (api_ext_data == null)
                return FWUtilityFunction.ReturnWithQuery(rtn_msg);

            // Reused by all passes. Each pass that runs SetData clears it afterwards, so the next
            // SetData call does not replay statements that already ran.
            List<SetDataInfo> set_data_info = new List<SetDataInfo>();
            string SP_Error = string.Empty;
            try
            {
                switch (MismatchType)
                {
                    // Runs four passes against the project-mapping rows in EtDocumentDetailExtin
                    // (rows whose VType is this menu's value). Each pass is committed before the
                    // next query runs, so each query only sees the combinations earlier passes
                    // could not repair. The order is project, then site, then activity, then site
                    // and activity together.
                    case LANRERIAMenuMaster.ERPLinkMappingProjectData:
                        // Pass 1: finds distinct (GLAttribID1, GLAttribID2) pairs in
                        // EtTransactionMaster that never appear as a mapped (SubDetAttribID1,
                        // SubDetAttribID2) pair. RightProjectID is a mapped project whose second
                        // attribute equals this pair's GLAttribID2. For example, a transaction
                        // pair (P0, X) with a mapping row (P1, X) gives RightProjectID P1. Pairs
                        // are compared as '|'-joined strings, so both parts must match together.
                        DataSet ds_gl1gl2 = FWDataFunctions.GetMiscData(@" Select Distinct GLAttribID1, GLAttribID2, 
 (Select Top 1 SubDetAttribID1 
  From EtDocumentDetailExtin WD 
  Where VType = " + LANRERIAMenuMaster.ERPLinkMappingProjectData.GetHashCode() + @" 
  And SubDetAttribID2 = TM.GLAttribID2 LIMIT 1) as RightProjectID
 From EtTransactionMaster TM
 Where GLAttribID1 IS NOT NULL 
  And GLAttribID2 IS NOT NULL 
  And Cast(GLAttribID1 as nvarchar(50)) + '|' + Cast(GLAttribID2 as nvarchar(50)) 
  Not IN (Select Cast(W.SubDetAttribID1 as nvarchar(50)) + '|' + Cast(W.SubDetAttribID2 as nvarchar(50))
		From EtDocumentDetailExtin W
		Where VType = " + LANRERIAMenuMaster.ERPLinkMappingProjectData.GetHashCode() + ")"
                                                                , api_ext_data.db_name, out SP_Error);

                        if (!string.IsNullOrWhiteSpace(SP_Error))
                            return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.ErrorFatal, SP_Error));

                        // IsNotValidDataSet is negated here. The loop and SetData run only when
                        // the query returned a usable data set; otherwise the pass is skipped and
                        // the next query runs.
                        if (!LANRERIAValidateData.IsNotValidDataSet(ds_gl1gl2))
                        {
                            foreach (DataRow row in ds_gl1gl2.Tables[0].Rows)
                            {
                                // Rows whose candidate converts to Guid.Empty are skipped, so a
                                // pair with no mapping for its GLAttribID2 stays unchanged.
                                if (LANRERIAConvert.ToGuid(row["RightProjectID"]) != Guid.Empty)
                                {
                                    // Rewrites the project on every transaction row that has the
                                    // old pair. In the example, every (P0, X) row becomes (P1, X).
                                    set_data_info.Add(new SetDataInfo(DatabaseType.SqlServer,
                              @" Update EtTransactionMaster Set GLAttribID1 = '" + row["RightProjectID"] + @"'
 Where GLAttribID1 = '" + row["GLAttribID1"] + @"'
 And GLAttribID2 = '" + row["GLAttribID2"] + @"'"));

                                    // Applies the same rewrite to detail rows of every other
                                    // VType. The VType <> filter keeps the mapping rows themselves
                                    // from being changed.
                                    set_data_info.Add(new SetDataInfo(DatabaseType.SqlServer,
                              @" Update EtDocumentDetailExtin Set SubDetAttribID1 = '" + row["RightProjectID"] + @"'
 Where VType <> " + (int)LANRERIAMenuMaster.ERPLinkMappingProjectData + @"
 And SubDetAttribID1 = '" + row["GLAttribID1"] + @"'
 And SubDetAttribID2 = '" + row["GLAttribID2"] + @"'"));
                                }
                            }

                            rtn_msg = FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(api_ext_data
                                , set_data_info));

                            if (rtn_msg.ReturnCode != LANRERIAServiceError.None)
                                return rtn_msg;

                            set_data_info.Clear();
                        }

                        // Pass 2: finds full (1, 2, 3, 4) combinations that are not mapped, where
                        // the (1, 2, 4) part is mapped. In such a combination only the site
                        // (attribute 3) disagrees. RightSiteID is a mapped site for the same 1, 2
                        // and 4. The ORDER BY puts first a site whose MstProjectSite name equals
                        // the current site's name. So a site stored under a different ID but with
                        // the same name is chosen over other mapped sites.
                        DataSet ds_gl1_3_4 = FWDataFunctions.GetMiscData(@" Select Distinct GLAttribID1, GLAttribID2, GLAttribID3, GLAttribID4, 
 (Select Top 1 SubDetAttribID3 
  From EtDocumentDetailExtin D 
  Left Outer Join MstProjectSite S2 on S2.ID=D.SubDetAttribID3
  Where D.VType = " + LANRERIAMenuMaster.ERPLinkMappingProjectData.GetHashCode() + @" 
  And D.SubDetAttribID1 = TM.GLAttribID1
  And D.SubDetAttribID2 = TM.GLAttribID2
  And D.SubDetAttribID4 = TM.GLAttribID4
  order by (Case when S1.Name=S2.Name then 0 else 1 end) 
  LIMIT 1
  ) as RightSiteID
	From EtTransactionMaster TM
  Left Outer Join MstProjectSite S1 on S1.ID=TM.GLAttribID3
 Where GLAttribID1 IS NOT NULL 
  And GLAttribID2 IS NOT NULL 
  And GLAttribID3 IS NOT NULL 
  And GLAttribID4 IS NOT NULL 
  And Cast(GLAttribID1 as nvarchar(50)) + '|' + Cast(GLAttribID2 as nvarchar(50)) 
  + '|' + Cast(GLAttribID3 as nvarchar(50)) 
  + '|' + Cast(GLAttribID4 as nvarchar(50)) 
  Not IN (Select Cast(W.SubDetAttribID1 as nvarchar(50)) + '|' + Cast(W.SubDetAttribID2 as nvarchar(50))
    + '|' + Cast(W.SubDetAttribID3 as nvarchar(50))
    + '|' + Cast(W.SubDetAttribID4 as nvarchar(50))
		From EtDocumentDetailExtin W
		Where VType = " + LANRERIAMenuMaster.ERPLinkMappingProjectData.GetHashCode() + @")
  And Cast(GLAttribID1 as nvarchar(50)) + '|' + Cast(GLAttribID2 as nvarchar(50)) 
  + '|' + Cast(GLAttribID4 as nvarchar(50)) 
  IN (Select Cast(W.SubDetAttribID1 as nvarchar(50)) + '|' + Cast(W.SubDetAttribID2 as nvarchar(50))
    + '|' + Cast(W.SubDetAttribID4 as nvarchar(50))
		From EtDocumentDetailExtin W
		Where VType = " + LANRERIAMenuMaster.ERPLinkMappingProjectData.GetHashCode() + ")"
                            , api_ext_data.db_name, out SP_Error);

                        if (!string.IsNullOrWhiteSpace(SP_Error))
                            return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.ErrorFatal, SP_Error));

                        if (!LANRERIAValidateData.IsNotValidDataSet(ds_gl1_3_4))
                        {
                            foreach (DataRow row in ds_gl1_3_4.Tables[0].Rows)
                            {
                                // A combination with no usable site candidate is left for pass 4.
                                if (LANRERIAConvert.ToGuid(row["RightSiteID"]) != Guid.Empty)
                                {
                                    // Matches on all four old attributes, so only rows with
                                    // exactly this mismatched combination get the new site.
                                    set_data_info.Add(new SetDataInfo(DatabaseType.SqlServer,
                              @" Update EtTransactionMaster Set GLAttribID3 = '" + row["RightSiteID"] + @"'
 Where GLAttribID1 = '" + row["GLAttribID1"] + @"'
 And GLAttribID2 = '" + row["GLAttribID2"] + @"'
 And GLAttribID3 = '" + row["GLAttribID3"] + @"'
 And GLAttribID4 = '" + row["GLAttribID4"] + @"' "));

                                    set_data_info.Add(new SetDataInfo(DatabaseType.SqlServer,
                              @" Update EtDocumentDetailExtin Set SubDetAttribID3 = '" + row["RightSiteID"] + @"'
 Where VType <> " + (int)LANRERIAMenuMaster.ERPLinkMappingProjectData + @"
 And SubDetAttribID1 = '" + row["GLAttribID1"] + @"'
 And SubDetAttribID2 = '" + row["GLAttribID2"] + @"'
 And SubDetAttribID3 = '" + row["GLAttribID3"] + @"'
 And SubDetAttribID4 = '" + row["GLAttribID4"] + @"' "));
                                }
                            }

                            rtn_msg = FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(api_ext_data
                                , set_data_info));

                            if (rtn_msg.ReturnCode != LANRERIAServiceError.None)
                                return rtn_msg;

                            set_data_info.Clear();
                        }

                        // Pass 3: mirrors pass 2 for the activity (attribute 4). It picks
                        // combinations whose (1, 2, 3) part is mapped but whose full set is not.
                        // RightActivityID prefers a mapped MstItem with the same name as the
                        // current item. Because pass 2 has already committed, combinations it
                        // fixed are now mapped and are not picked up again.
                        DataSet ds_gl1_3_4_4 = FWDataFunctions.GetMiscData(@" Select Distinct GLAttribID1, GLAttribID2, GLAttribID3, GLAttribID4, 
 (Select Top 1 SubDetAttribID4 
  From EtDocumentDetailExtin D 
  Left Outer Join MstItem I2 on I2.ID=D.SubDetAttribID4
  Where D.VType = " + LANRERIAMenuMaster.ERPLinkMappingProjectData.GetHashCode() + @" 
  And D.SubDetAttribID1 = TM.GLAttribID1
  And D.SubDetAttribID2 = TM.GLAttribID2
  And D.SubDetAttribID3 = TM.GLAttribID3
  Order by (Case when I1.Name=I2.Name then 0 else 1 end) 
  LIMIT 1
  ) as RightActivityID
	From EtTransactionMaster TM
  Left Outer Join MstItem I1 on I1.ID=TM.GLAttribID4
 Where GLAttribID1 IS NOT NULL 
  And GLAttribID2 IS NOT NULL 
  And GLAttribID3 IS NOT NULL 
  And GLAttribID4 IS NOT NULL 
  And Cast(GLAttribID1 as nvarchar(50)) + '|' + Cast(GLAttribID2 as nvarchar(50)) 
  + '|' + Cast(GLAttribID3 as nvarchar(50)) 
  + '|' + Cast(GLAttribID4 as nvarchar(50)) 
  Not IN (Select Cast(W.SubDetAttribID1 as nvarchar(50)) + '|' + Cast(W.SubDetAttribID2 as nvarchar(50))
    + '|' + Cast(W.SubDetAttribID3 as nvarchar(50))
    + '|' + Cast(W.SubDetAttribID4 as nvarchar(50))
		From EtDocumentDetailExtin W
		Where VType = " + LANRERIAMenuMaster.ERPLinkMappingProjectData.GetHashCode() + @")
  And Cast(GLAttribID1 as nvarchar(50)) + '|' + Cast(GLAttribID2 as nvarchar(50)) 
  + '|' + Cast(GLAttribID3 as nvarchar(50)) 
  IN (Select Cast(W.SubDetAttribID1 as nvarchar(50)) + '|' + Cast(W.SubDetAttribID2 as nvarchar(50))
    + '|' + Cast(W.SubDetAttribID3 as nvarchar(50))
		From EtDocumentDetailExtin W
		Where VType = " + LANRERIAMenuMaster.ERPLinkMappingProjectData.GetHashCode() + ")"
                        , api_ext_data.db_name, out SP_Error);

                        if (!string.IsNullOrWhiteSpace(SP_Error))
                            return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.ErrorFatal, SP_Error));

                        if (!LANRERIAValidateData.IsNotValidDataSet(ds_gl1_3_4_4))
                        {
                            foreach (DataRow row in ds_gl1_3_4_4.Tables[0].Rows)
                            {
                                // Combinations without an activity candidate stay unchanged here
                                // and may still be repaired by pass 4.
                                if (LANRERIAConvert.ToGuid(row["RightActivityID"]) != Guid.Empty)
                                {
                                    // Replaces only GLAttribID4. The other three attributes act as
                                    // the filter.
                                    set_data_info.Add(new SetDataInfo(DatabaseType.SqlServer,
                              @" Update EtTransactionMaster Set GLAttribID4 = '" + row["RightActivityID"] + @"'
 Where GLAttribID1 = '" + row["GLAttribID1"] + @"'
 And GLAttribID2 = '" + row["GLAttribID2"] + @"'
 And GLAttribID3 = '" + row["GLAttribID3"] + @"'
 And GLAttribID4 = '" + row["GLAttribID4"] + @"' "));

                                    set_data_info.Add(new SetDataInfo(DatabaseType.SqlServer,
                              @" Update EtDocumentDetailExtin Set SubDetAttribID4 = '" + row["RightActivityID"] + @"'
 Where VType <> " + (int)LANRERIAMenuMaster.ERPLinkMappingProjectData + @"
 And SubDetAttribID1 = '" + row["GLAttribID1"] + @"'
 And SubDetAttribID2 = '" + row["GLAttribID2"] + @"'
 And SubDetAttribID3 = '" + row["GLAttribID3"] + @"'
 And SubDetAttribID4 = '" + row["GLAttribID4"] + @"' "));
                                }
                            }

                            rtn_msg = FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(api_ext_data
                                , set_data_info));

                            if (rtn_msg.ReturnCode != LANRERIAServiceError.None)
                                return rtn_msg;

                            set_data_info.Clear();
                        }

                        // Pass 4: takes every combination still not mapped after passes 1–3. It
                        // looks up a site and an activity separately, using only attributes 1 and
                        // 2. Each candidate prefers a mapped row whose name matches the current
                        // site or item name. In this way, combinations where both site and
                        // activity disagree are repaired in one step.
                        DataSet ds_gl1_3_1 = FWDataFunctions.GetMiscData(@" Select Distinct GLAttribID1, GLAttribID2, GLAttribID3, GLAttribID4, 
 (Select Top 1 SubDetAttribID3 
  From EtDocumentDetailExtin D 
  LEFT OUTER JOIN MstProjectSite S2 ON S2.ID = D.SubDetAttribID3
  Where D.VType = " + LANRERIAMenuMaster.ERPLinkMappingProjectData.GetHashCode() + @" 
  And D.SubDetAttribID1 = TM.GLAttribID1
  And D.SubDetAttribID2 = TM.GLAttribID2
  Order By (Case When S2.Name = S1.Name then 0 Else 1 End) 
	LIMIT 1) as RightSiteID,
 (Select Top 1 SubDetAttribID4 
  From EtDocumentDetailExtin D 
  LEFT OUTER JOIN MstItem A2 ON A2.ID = D.SubDetAttribID4
  Where D.VType = " + LANRERIAMenuMaster.ERPLinkMappingProjectData.GetHashCode() + @" 
  And D.SubDetAttribID1 = TM.GLAttribID1
  And D.SubDetAttribID2 = TM.GLAttribID2
  Order By (Case When A2.Name = A1.Name then 0 Else 1 End) 
	LIMIT 1) as RightActivityID
	From EtTransactionMaster TM
  LEFT OUTER JOIN MstProjectSite S1 ON S1.ID = TM.GLAttribID3	
  LEFT OUTER JOIN MstItem A1 ON A1.ID = TM.GLAttribID4	
 Where GLAttribID1 IS NOT NULL 
  And GLAttribID2 IS NOT NULL 
  And GLAttribID3 IS NOT NULL 
  And GLAttribID4 IS NOT NULL 
  And Cast(GLAttribID1 as nvarchar(50)) + '|' + Cast(GLAttribID2 as nvarchar(50)) 
  + '|' + Cast(GLAttribID3 as nvarchar(50)) 
  + '|' + Cast(GLAttribID4 as nvarchar(50)) 
  Not IN (Select Cast(W.SubDetAttribID1 as nvarchar(50)) + '|' + Cast(W.SubDetAttribID2 as nvarchar(50))
    + '|' + Cast(W.SubDetAttribID3 as nvarchar(50))
    + '|' + Cast(W.SubDetAttribID4 as nvarchar(50))
		From EtDocumentDetailExtin W
		Where VType = " + LANRERIAMenuMaster.ERPLinkMappingProjectData.GetHashCode() + @")"
                                                                , api_ext_data.db_name, out SP_Error);

                        if (!string.IsNullOrWhiteSpace(SP_Error))
                            return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.ErrorFatal, SP_Error));

                        if (!LANRERIAValidateData.IsNotValidDataSet(ds_gl1_3_1))
                        {
                            foreach (DataRow row in ds_gl1_3_1.Tables[0].Rows)
                            {
                                // Only RightSiteID is tested. Once a row passes, both the site and
                                // the activity columns are overwritten from the candidates.
                                if (LANRERIAConvert.ToGuid(row["RightSiteID"]) != Guid.Empty)
                                {
                                    // Sets attributes 3 and 4 in one statement so that the
                                    // combination moves to the mapped pair as a whole.
                                    set_data_info.Add(new SetDataInfo(DatabaseType.SqlServer,
                              @" Update EtTransactionMaster Set GLAttribID3 = '" + row["RightSiteID"] + @"', GLAttribID4 = '" + row["RightActivityID"] + @"'
 Where GLAttribID1 = '" + row["GLAttribID1"] + @"'
 And GLAttribID2 = '" + row["GLAttribID2"] + @"'
 And GLAttribID3 = '" + row["GLAttribID3"] + @"'
 And GLAttribID4 = '" + row["GLAttribID4"] + @"' "));

                                    set_data_info.Add(new SetDataInfo(DatabaseType.SqlServer,
                              @" Update EtDocumentDetailExtin Set SubDetAttribID3 = '" + row["RightSiteID"] + @"', SubDetAttribID4 = '" + row["RightActivityID"] + @"'
 Where VType <> " + (int)LANRERIAMenuMaster.ERPLinkMappingProjectData + @"
 And SubDetAttribID1 = '" + row["GLAttribID1"] + @"'
 And SubDetAttribID2 = '" + row["GLAttribID2"] + @"'
 And SubDetAttribID3 = '" + row["GLAttribID3"] + @"'
 And SubDetAttribID4 = '" + row["GLAttribID4"] + @"' "));
                                }
                            }

                            // This is the last pass, so set_data_info is not cleared afterwards.
                            // The switch ends right after.
                            rtn_msg = FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(api_ext_data
                                , set_data_info));

                            if (rtn_msg.ReturnCode != LANRERIAServiceError.None)
                                return rtn_msg;
                        }
                        break;

                    // Deletes multi-detail rows whose item is not flagged MDApplicable1. Both
                    // DELETE statements go to SetData in a single call.
                    case LANRERIAMenuMaster.ERPLinkMappingStockTransMultiDetail:
                        // The left joins together with ISNULL(...,0) treat a missing MstItemExtin
                        // row, or a missing stock transaction, the same as a zero flag. Their
                        // multi-detail rows are deleted too.
                        set_data_info.Add(new SetDataInfo(DatabaseType.SqlServer, @" Delete From EtStockTransMultiDetail Where ID IN(
  Select MD.ID
  From EtStockTransMultiDetail MD
  LEFT OUTER JOIN EtStockTransFile ST ON ST.ID = MD.StockTransID
  LEFT OUTER JOIN MstItemExtin ON MstItemExtin.ItemID = ST.ItemID
  Where ISNULL(MstItemExtin.MDApplicable1,0) = 0
  ) "));

                        // Does the same for document multi-detail rows, which link straight to the
                        // item through MD.ItemID.
                        set_data_info.Add(new SetDataInfo(DatabaseType.SqlServer, @" Delete From EtDocumentMultiDetail Where ID IN(
  Select MD.ID
  From EtDocumentMultiDetail MD
  LEFT OUTER JOIN MstItemExtin ON MstItemExtin.ItemID = MD.ItemID
  Where ISNULL(MstItemExtin.MDApplicable1,0) = 0
  ) "));

                        rtn_msg = FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(api_ext_data
                            , set_data_info));

                        if (rtn_msg.ReturnCode != LANRERIAServiceError.None)
                            return rtn_msg;

                        break;
                    case LANRERIAMenuMaster.AddLabel1:
                        #region MenuID 2024
                        // Builds ten UPDATE statements, one per attribute slot, and each pairs the
                        // column with its own flag. For example, i = 3 clears SubDetAttribID3
                        // wherever SDApplicable3 is 0 or missing for the item.
                        for (int i = 1; i <= 10; i++)
                        {
                            // The IS NOT NULL test restricts each update to rows that still hold a
                            // value, so rows already cleared are left alone.
                            set_data_info.Add(new SetDataInfo(DatabaseType.SqlServer,
                              @" Update EtStockTransFile Set SubDetAttribID" + i + @" = NULL
 Where ID IN (Select ST.ID From EtStockTransFile ST
  LEFT OUTER JOIN MstItemExtin ON MstItemExtin.ItemID = ST.ItemID
  Where ISNULL(MstItemExtin.SDApplicable" + i + @",0) = 0
  And ST.SubDetAttribID" + i + @" IS NOT NULL) "));
                        }
                        // All ten statements run in one SetData call, and any failure is returned
                        // as is.
                        rtn_msg = FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(api_ext_data
                            , set_data_info));

                        if (rtn_msg.ReturnCode != LANRERIAServiceError.None)
                            return rtn_msg;
                        #endregion
                        break;
                    // Clears SubItemID on stock transactions whose item is not flagged SubItem. An
                    // item missing from MstItem also counts as not flagged, through the left join
                    // and ISNULL.
                    case LANRERIAMenuMaster.DefineSubItem:
                        set_data_info.Add(new SetDataInfo(DatabaseType.SqlServer, @" Update EtStockTransFile Set SubItemID = NULL
  Where ID IN (Select ST.ID From EtStockTransFile ST
  LEFT OUTER JOIN MstItem ON MstItem.ID = ST.ItemID
  Where ISNULL(MstItem.SubItem,0) = 0
  And ST.SubItemID IS NOT NULL) "));

                        rtn_msg = FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(api_ext_data
                            , set_data_info));

                        if (rtn_msg.ReturnCode != LANRERIAServiceError.None)
                            return rtn_msg;
                        break;
                }
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.None, ""));
            }
            catch (Exception ex)
            {
                // Any exception thrown inside the try, including from building SQL or reading
                // rows, becomes ErrorFatal with the exception's message.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.ErrorFatal, ex.Message));
            }
        }

        /// <summary>
        /// Rejects a null info with DataException before resolving the request context. All other
        /// checks and the save itself are left to FWConfigurationFunction.
        /// </summary>
        public LANRERIAServiceRetObject SaveUpdate_MailDistributionList(LANRERIAWebMailDistributionListInfo info)
        {
            if (info == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.DataException, "InvalidInput: info_list"));

            LANRERIAServiceRetObject rtn_msg = new LANRERIAServiceRetObject(LANRERIAServiceError.ErrorFatal, "Error");
            APIExtendedData api_ext_data = APIExtendedData.GetExtendedData(rtn_msg);
            if (api_ext_data == null)
                return FWUtilityFunction.ReturnWithQuery(rtn_msg);

            return FWUtilityFunction.ReturnWithQuery(FWConfigurationFunction.SaveUpdate_MailDistributionList(api_ext_data, info));
        }

        /// <summary>
        /// Loads one distribution list by ID and rebuilds its recipients from the packed Detail
        /// column. The result is returned as JSON in JsonDataTable with an OK status.
        /// </summary>
        public LANRERIAServiceRetObject Display_MailDistributionList(string ID)
        {
            string SPError = string.Empty;
            LANRERIAServiceRetObject rtn_msg = new LANRERIAServiceRetObject(LANRERIAServiceError.ErrorFatal, "Error");
            try
            {
                APIExtendedData api_ext_data = APIExtendedData.GetExtendedData(rtn_msg);
                if (api_ext_data == null)
                    return FWUtilityFunction.ReturnWithQuery(rtn_msg);

                // A null ID is treated as empty. Single quotes are doubled, so a quote in the ID
                // stays part of the string literal in the extra filter text.
                DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectDistributionList
                    , api_ext_data.db_name, new object[] {
                    @" and ID = '" + (ID ?? string.Empty).Replace("'", "''") + @"'"}, false, out SPError);

                if (!string.IsNullOrWhiteSpace(SPError))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.ErrorFatal, SPError));

                // A missing or empty result is reported as ErrorFatal "Data Not Exist", not as an
                // empty list.
                if (LANRERIAValidateData.IsNotValidDataSet(ds))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.ErrorFatal, "Data Not Exist"));

                // One info object collects the recipients from every returned row, so several rows
                // merge into a single Detail list.
                LANRERIAWebMailDistributionListInfo Info = new LANRERIAWebMailDistributionListInfo();
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    // Rows whose Detail is not a valid string are skipped and add no recipients.
                    if (!LANRERIAValidateData.IsValidString(row["Detail"]))
                        continue;

                    // Detail holds '#'-separated records. Each record is a '|'-separated field
                    // list, split below.
                    string[] Details = LANRERIAConvert.ToString(row["Detail"]).Split('#');
                    if (Details == null)
                        continue;

                    foreach (string detail in Details)
                    {
                        if (string.IsNullOrWhiteSpace(detail))
                            continue;

                        string[] Fields = detail.Split('|');
                        // Records with fewer than six fields are dropped. Fields after the sixth
                        // are ignored.
                        if (Fields == null || Fields.Length < 6)
                            continue;

                        // Fields are positional: Name, MobileNo, Email, Fax, ID, Type. For
                        // example, "n|m|e|f|i|2" gives Name n, MobileNo m, Email e, Fax f, ID i,
                        // and Type taken from the integer 2.
                        LANRERIAWebMailDistributionDetail DetailInfo = new LANRERIAWebMailDistributionDetail();
                        DetailInfo.ID = Fields[4];
                        DetailInfo.Name = Fields[0];
                        DetailInfo.MobileNo = Fields[1];
                        DetailInfo.Email = Fields[2];
                        DetailInfo.Fax = Fields[3];
                        DetailInfo.Type = (LANRERIAWebEmailSMSSendTo)LANRERIAConvert.ToInt32(Fields[5]);
                        Info.Detail.Add(DetailInfo);
                    }
                }
                rtn_msg.JsonDataTable = LANRERIAConvert.ClassToJson(Info);

                return LANRERIAWebGenericFunction.ReturnOK(rtn_msg);
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.ErrorFatal, ex.Message));
            }
        }

        /// <summary>
        /// Rejects a null info with DataException. Saving is delegated to FWConfigurationFunction,
        /// with DeviceMaster passed as the menu.
        /// </summary>
        public LANRERIAServiceRetObject SaveUpdate_MobileDeviceData(LANRERIAWebMobileDeviceDataInfo info)
        {
            if (info == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.DataException, "InvalidInput: info_list"));

            LANRERIAServiceRetObject rtn_msg = new LANRERIAServiceRetObject(LANRERIAServiceError.ErrorFatal, "Error");
            APIExtendedData api_ext_data = APIExtendedData.GetExtendedData(rtn_msg);
            if (api_ext_data == null)
                return FWUtilityFunction.ReturnWithQuery(rtn_msg);

            return FWUtilityFunction.ReturnWithQuery(FWConfigurationFunction.SaveUpdate_MobileDeviceData(api_ext_data, LANRERIAMenuMaster.DeviceMaster, info));
        }

        /// <summary>
        /// Loads one mobile device and its assigned users, and returns them as JSON in
        /// JsonDataTable. The query reads the company database from LANRERIAWebServerConfiguration,
        /// not the request's db_name.
        /// </summary>
        public LANRERIAServiceRetObject Display_MobileDeviceData(string DeviceID)
        {
            string SPError = string.Empty;
            LANRERIAServiceRetObject rtn_msg = new LANRERIAServiceRetObject(LANRERIAServiceError.ErrorFatal, "Error");
            try
            {
                APIExtendedData api_ext_data = APIExtendedData.GetExtendedData(rtn_msg);
                if (api_ext_data == null)
                    return FWUtilityFunction.ReturnWithQuery(rtn_msg);

                // The DeviceID is escaped the same way as in Display_MailDistributionList: null
                // becomes empty and quotes are doubled.
                DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayConMobileDeviceData
                    , LANRERIAWebServerConfiguration.GetCompanyDBName(), new object[] {
                    @" and ID = '" + (DeviceID ?? string.Empty).Replace("'", "''") + @"'"}, false, out SPError);

                if (!string.IsNullOrWhiteSpace(SPError))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.ErrorFatal, SPError));

                if (LANRERIAValidateData.IsNotValidDataSet(ds))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.ErrorFatal, "Data Not Exist"));

                LANRERIAWebMobileDeviceDataInfo Info = new LANRERIAWebMobileDeviceDataInfo();
                // The device fields are taken from the first row only. The query returns one row
                // per assigned user, and the device values are read as repeated on each of those
                // rows.
                DataRow row = ds.Tables[0].Rows[0];
                Info.DivisionID = LANRERIAConvert.ToString(row["DivisionID"]);
                Info.BranchID = LANRERIAConvert.ToString(row["BranchID"]);
                Info.GodownID = LANRERIAConvert.ToString(row["WareHouseID"]);
                Info.DeviceName = LANRERIAConvert.ToString(row["DeviceName"]);
                Info.Prefix = LANRERIAConvert.ToString(row["Prefix"]);
                Info.ItemGroupIDs = LANRERIAConvert.ToString(row["ItemGroupID"]);
                Info.PriceCategoryID = LANRERIAConvert.ToString(row["PriceCategoryID"]);
                Info.TrackingTimeMinute = LANRERIAConvert.ToInt32(row["TrackingTime"]);
                Info.PrintAddress1 = LANRERIAConvert.ToString(row["PrintAddress1"]);
                Info.PrintAddress2 = LANRERIAConvert.ToString(row["PrintAddress2"]);                               
                Info.PrintTINNo = LANRERIAConvert.ToString(row["PrintTinNo"]);
                StringBuilder sbUserID = new StringBuilder(string.Empty);
                // Joins UserID from every row, each followed by a comma. For example, rows U1 and
                // U2 give "U1,U2,", with a trailing comma that readers of UserIDs must allow for.
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    sbUserID.Append(dr["UserID"] + ",");
                }
                Info.UserIDs = sbUserID.ToString();
                rtn_msg.JsonDataTable = LANRERIAConvert.ClassToJson(Info);

                return LANRERIAWebGenericFunction.ReturnOK(rtn_msg);
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.ErrorFatal, ex.Message));
            }
        }

        /// <summary>
        /// Returns the users tied to ObjectID as a JSON table. When the company uses divisions, the
        /// list is narrowed to users mapped to the current division.
        /// </summary>
        public LANRERIAServiceRetObject GetUserListForDocumentSetup(LANRERIAMenuMaster ObjectID)
        {
            string SPError = string.Empty;
            LANRERIAServiceRetObject rtn_msg = new LANRERIAServiceRetObject(LANRERIAServiceError.ErrorFatal, "Error");
            try
            {
                APIExtendedData api_ext_data = APIExtendedData.GetExtendedData(rtn_msg);
                if (api_ext_data == null)
                    return FWUtilityFunction.ReturnWithQuery(rtn_msg);

                // The enum's GetHashCode value is passed as the query argument identifying the
                // menu object.
                DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectUserIDNameStatusForUser
                    , LANRERIAWebServerConfiguration.GetCompanyDBName()
                    , new object[] { ObjectID.GetHashCode() }, false, out SPError);

                if (!string.IsNullOrWhiteSpace(SPError))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.ErrorFatal, SPError));

                // No users means success with an empty message and no JsonDataTable, not an error.
                if (LANRERIAValidateData.IsNotValidDataSet(ds))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.None, ""));

                // Company settings decide whether the division filter below applies.
                FCANCompanyInfo CompanyInfo = LANRERIAWebServiceStaticData.GetCompanyInfo(api_ext_data, out SPError);
                if (!string.IsNullOrWhiteSpace(SPError))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.ErrorFatal, SPError));

                if (CompanyInfo.DivisionApplicable == true)
                {
                    // Loads the user mappings of the Division type for the request's division_id
                    // from the request database.
                    DataSet ds1 = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.selectMapUserData
                    , api_ext_data.db_name
                    , new object[] {
                    @" And Type=" + LANRERIAUserVsAllowedMaster.Division.GetHashCode() + @" and MapMasterID='"+api_ext_data.division_id+@"'"}, false, out SPError);

                    if (!string.IsNullOrWhiteSpace(SPError))
                        return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.ErrorFatal, SPError));

                    // When the division has no mapped users, the method returns success with no
                    // table at all, without an empty table.
                    if (LANRERIAValidateData.IsNotValidDataSet(ds1))
                        return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.None, ""));

                    // The rows are copied first because the original table is cleared and refilled
                    // while the loop runs. The copy keeps the same columns, so ItemArray fits the
                    // new rows.
                    DataTable dt = ds.Tables[0].Copy();
                    ds.Tables[0].Clear();

                    foreach (DataRow rw1 in dt.Rows)
                    {
                        // Plain users are matched by their own ID. Any other user type is matched
                        // by UserGroupID. So a group-type row is kept when its group is mapped to
                        // the division, for example UserGroupID g with a mapping row UserID g.
                        Guid UserID = LANRERIAConvert.ToGuid(rw1["ID"]);
                        if (LANRERIAConvert.ToInt32(rw1["UserType"]) != LANRERIAServiceUserType.User.GetHashCode())
                        {
                            UserID = LANRERIAConvert.ToGuid(rw1["UserGroupID"]);
                        }

                        // The filter expression uses the Guid's string form, matched against the
                        // mapping table's UserID column.
                        DataRow[] dr = ds1.Tables[0].Select("UserID = '" + UserID + "'");
                        if (dr != null && dr.Length > 0)
                        {
                            DataRow row = ds.Tables[0].NewRow();
                            row.ItemArray = rw1.ItemArray;
                            ds.Tables[0].Rows.Add(row);
                        }
                    }
                }

                if (!string.IsNullOrWhiteSpace(SPError))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.ErrorFatal, SPError));

                rtn_msg.JsonDataTable = LANRERIAConvert.DataTableToJSon(ds.Tables[0]);
                return LANRERIAWebGenericFunction.ReturnOK(rtn_msg);
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.ErrorFatal, ex.Message));
            }
        }

        #region IFWconfigurationInterface Members
        /// <summary>
        /// Thin wrapper: after resolving the request context, it passes the bank, user and
        /// integration type on to FWConfigurationFunction and returns its result through
        /// ReturnWithQuery.
        /// </summary>
        public LANRERIAServiceRetObject Display_Integration_Config(string bank_id, string user_id,AbIntegrationType IntType)
        {
            LANRERIAServiceRetObject rtn_msg = new LANRERIAServiceRetObject(LANRERIAServiceError.ErrorFatal, "Error");
            APIExtendedData api_ext_data = APIExtendedData.GetExtendedData(rtn_msg);
            if (api_ext_data == null)
                return FWUtilityFunction.ReturnWithQuery(rtn_msg);

            return FWUtilityFunction.ReturnWithQuery(FWConfigurationFunction.Display_Integration_Config(api_ext_data, bank_id, user_id, IntType));
        }

        /// <summary>
        /// Thin wrapper for saving integration settings. JSONData is passed through unchanged, and
        /// all parsing and validation happen in FWConfigurationFunction.
        /// </summary>
        public LANRERIAServiceRetObject SaveUpdate_Integration_Config(string bank_id, string user_id,AbIntegrationType IntType,string JSONData)
        {
            LANRERIAServiceRetObject rtn_msg = new LANRERIAServiceRetObject(LANRERIAServiceError.ErrorFatal, "Error");
            APIExtendedData api_ext_data = APIExtendedData.GetExtendedData(rtn_msg);
            if (api_ext_data == null)
                return FWUtilityFunction.ReturnWithQuery(rtn_msg);

            return FWUtilityFunction.ReturnWithQuery(FWConfigurationFunction.SaveUpdate_Integration_Config(api_ext_data, bank_id, user_id, IntType, JSONData));
        }
        #endregion
    }
}
