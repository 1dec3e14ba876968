/*
 * Builds and saves configuration records for payroll setup, GL posting, list views, grid columns,
 * GL attributes and master UDFs. The read paths call LANRERIAWebDataUtility.GetData and copy
 * DataSet rows onto info objects. The write paths build a List<SetDataInfo> and hand the whole
 * batch to SetData in one call. Each batch starts with a delete entry for the scope being saved,
 * followed by one save entry per item. Exceptions become RequestDenied results, or null in the
 * payroll read. GetListViewConfiguration and SaveUpdate_ListViewConfiguration read and write the
 * same list-view header and column layout.
 */
using System;
using System.Collections.Generic;
using System.Data;
using static SyreZa.FCADBQueries;
using LANRERIAIntUtility;

namespace SyreZa
{
    internal static partial class FWConfigurationFunction
    {
        /// <summary>
        /// Reads the payroll setup row for one year from the database named by apiData.db_name. It
        /// can end three ways. It returns null when GetData reports an error or anything throws. It
        /// returns a default FCANPayrollITSetup when IsNotValidDataSet rejects the result.
        /// Otherwise it returns an object filled from the first row. Callers must therefore tell
        /// null (failure) apart from an all-default object (nothing stored for that year).
        /// </summary>
        internal static FCANPayrollITSetup Display_PayrollITSetup(
            APIExtendedData apiData,
            int year,
            out string strErrorInfo
        )
        {
            // Set up front because an out parameter must be assigned on every path, including the
            // catch, which returns null without touching it.
            strErrorInfo = string.Empty;

            try
            {
                // The year is the only query parameter. Unlike the list-view read below, this
                // queries the caller's own database (apiData.db_name), not the company database.
                DataSet ds = LANRERIAWebDataUtility.GetData(
                    LANRERIAGetQuerySubType.DisplayPayConITSetup,
                    apiData.db_name,
                    new object[] { year },
                    false,
                    out strErrorInfo,
                    true
                );

                // A non-blank message means the query failed. Returning null here, rather than a
                // default object, keeps the failure apart from the "nothing stored" case, and
                // GetData's text stays in strErrorInfo for the caller.
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return null;
                }

                // An empty or unusable result is not an error. The caller gets a fresh object with
                // every numeric property at its default.
                if (LANRERIAValidateData.IsNotValidDataSet(ds))
                {
                    return new FCANPayrollITSetup();
                }
                else
                {
                    FCANPayrollITSetup info = new FCANPayrollITSetup();
                    // Only the first row is used and any further rows are ignored. If a column
                    // name below is missing from the result, the DataRow indexer throws and the
                    // catch turns that into null. Keep these names in step with the query's column
                    // list.
                    DataRow dr = ds.Tables[0].Rows[0];
                    info.ExemptedMale = LANRERIAConvert.ToDouble(dr["Exempted_Male"]);
                    info.ExemptedFemale = LANRERIAConvert.ToDouble(dr["Exempted_Female"]);
                    info.ExemptedTaxRate = LANRERIAConvert.ToDouble(dr["Exempted_TaxRate"]);
                    info.Slab1Male = LANRERIAConvert.ToDouble(dr["Slab1_Male"]);
                    info.Slab1Female = LANRERIAConvert.ToDouble(dr["Slab1_Female"]);
                    info.Slab1TaxRate = LANRERIAConvert.ToDouble(dr["Slab1_TaxRate"]);
                    info.Slab2Male = LANRERIAConvert.ToDouble(dr["Slab2_Male"]);
                    info.Slab2Female = LANRERIAConvert.ToDouble(dr["Slab2_Female"]);
                    info.Slab2TaxRate = LANRERIAConvert.ToDouble(dr["Slab2_TaxRate"]);
                    // The third slab has only a rate column. There are no male or female amounts
                    // for it, unlike slabs 1 and 2.
                    info.Slab3TaxRate = LANRERIAConvert.ToDouble(dr["Slab3_TaxRate"]);
                    info.StandardDeduction = LANRERIAConvert.ToDouble(dr["StandardDeduction"]);
                    // Property and column names differ from here on; for example,
                    // _80C_DeductionAllow is filled from Deduction80CAllowed. When a column is
                    // renamed, match the mapping by column name, not by property name.
                    info._80C_DeductionAllow = LANRERIAConvert.ToDouble(dr["Deduction80CAllowed"]);
                    info._80CCD_DeductionAllow = LANRERIAConvert.ToDouble(dr["Deduction80CCDAllowed"]);
                    info.Section24Deduction = LANRERIAConvert.ToDouble(dr["Section24Deduction"]);
                    info._80TTA = LANRERIAConvert.ToDouble(dr["Ded80TTA"]);
                    info._80CCG = LANRERIAConvert.ToDouble(dr["Ded80CCG"]);
                    info._80E = LANRERIAConvert.ToDouble(dr["Ded80E"]);
                    info._80U_Disabled = LANRERIAConvert.ToDouble(dr["Ded80U_Disabled"]);
                    info._80U_SeverelyDisabled = LANRERIAConvert.ToDouble(dr["Ded80U_SeverelyDisabled"]);
                    info._80DD_DepDisabled = LANRERIAConvert.ToDouble(dr["Ded80DD_DepDisabled"]);
                    info._80DD_DepSeverelyDisabled = LANRERIAConvert.ToDouble(dr["Ded80DD_DepSeverelyDisabled"]);
                    info._80D_SelfPremium_Limit = LANRERIAConvert.ToDouble(dr["Ded80D_Self_Premium_Limit"]);
                    info._80D_SelfCheckup_Limit = LANRERIAConvert.ToDouble(dr["Ded80D_Self_Checkup_Limit"]);
                    info._80D_SelfCombined = LANRERIAConvert.ToDouble(dr["Ded80D_Self_Combined_Limit"]);
                    info._80D_SelfSeniorPremium = LANRERIAConvert.ToDouble(dr["Ded80D_SelfSenior_Premium_Limit"]);
                    info._80D_SelfSeniorCheckup = LANRERIAConvert.ToDouble(dr["Ded80D_SelfSenior_Checkup_Limit"]);
                    info._80D_SelfSeniorCombined = LANRERIAConvert.ToDouble(dr["Ded80D_SelfSenior_Combined_Limit"]);
                    info._80D_ParentPremium = LANRERIAConvert.ToDouble(dr["Ded80D_Parent_Premium_Limit"]);
                    info._80D_ParentCheckup = LANRERIAConvert.ToDouble(dr["Ded80D_Parent_Checkup_Limit"]);
                    info._80D_ParentCombined = LANRERIAConvert.ToDouble(dr["Ded80D_Parent_Combined_Limit"]);
                    info._80D_ParentSeniorPremium = LANRERIAConvert.ToDouble(dr["Ded80D_ParentSenior_Premium_Limit"]);
                    info._80D_ParentSeniorCheckup = LANRERIAConvert.ToDouble(dr["Ded80D_ParentSenior_Checkup_Limit"]);
                    info._80D_ParentSeniorCombined = LANRERIAConvert.ToDouble(dr["Ded80D_ParentSenior_Combined_Limit"]);
                    info._80DDB_SpDisBelow60 = LANRERIAConvert.ToDouble(dr["Ded80DDB_SpDisBelow60"]);
                    info._80DDB_SpDisSenior = LANRERIAConvert.ToDouble(dr["Ded80DDB_SpDisSenior"]);
                    info._80DDB_SpDisVerySenior = LANRERIAConvert.ToDouble(dr["Ded80DDB_SpDisVerySenior"]);
                    info.SurchargeLimit = LANRERIAConvert.ToDouble(dr["SurchargeLimit"]);
                    info.SurchargePer = LANRERIAConvert.ToDouble(dr["SurchargePer"]);
                    info.ConveyanceExemption = LANRERIAConvert.ToDouble(dr["ConveyanceExemption"]);
                    info.EducationCess = LANRERIAConvert.ToDouble(dr["EduCess"]);
                    info._87A_UptoIncome = LANRERIAConvert.ToDouble(dr["Deduction87ALimit"]);
                    // The 87A income ceiling and rebate amount come from Deduction87ALimit and
                    // Deduction87AAmount respectively.
                    info._87A_TaxRebate = LANRERIAConvert.ToDouble(dr["Deduction87AAmount"]);

                    return info;
                }
            }
            catch
            {
                // Any exception ends here with null and no message. This includes a null apiData,
                // a missing column or a failing conversion.
                return null;
            }
        }

        /// <summary>
        /// Replaces the payroll GL posting map for the caller's division. It queues one delete
        /// keyed by apiData.division_id, then one save per usable entry, and submits them together.
        /// A null list is rejected before any work. An empty list passes, so the batch holds only
        /// the delete and the division's mapping is emptied.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_HRPayrollGLSetup(
            APIExtendedData apiData,
            List<LANRERIAWebHRPayrollGLSetupInfo> info_list
        )
        {
            if (info_list == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info_list");
            }
            LANRERIAServiceRetObject Ret_Obj = new LANRERIAServiceRetObject(LANRERIAServiceError.RequestDenied, "Error");
            List<SetDataInfo> data_list = new List<SetDataInfo>();
            string strErrorInfo = string.Empty;
            try
            {
                // The delete goes in as the first entry of the batch. The save entries follow it,
                // so the division's previous rows are replaced rather than added to.
                data_list.Add(new SetDataInfo(
                    DatabaseType.CompanyDB,
                    LANRERIASetQuerySubType.DeletePayPostingGL,
                    new QueryParamML(ParamTypeML.Guid, apiData.division_id, 0)
                ));

                foreach (LANRERIAWebHRPayrollGLSetupInfo info in info_list)
                {
                    // An entry is skipped only when both SalaryGL and WagesGL lack a valid GUID;
                    // one of them is enough to save it. Example: SalaryGL set and WagesGL blank is
                    // saved, with the blank WagesGL.id written as is. A null SalaryGL or WagesGL
                    // object throws here, and the catch reports it.
                    if (!LANRERIAValidateData.IsValidGUID(info.SalaryGL.id) && !LANRERIAValidateData.IsValidGUID(info.WagesGL.id))
                    {
                        continue;
                    }
                    // Every saved row gets a new Guid, so row IDs change on each save. The
                    // parameter order is component number, component name, map master, salary GL
                    // and SL, wages GL and SL, and the division id last.
                    data_list.Add(new SetDataInfo(
                        DatabaseType.CompanyDB,
                        LANRERIASetQuerySubType.SavePayPostingGL,
                        new QueryParamML(ParamTypeML.Guid, Guid.NewGuid(), 0),
                        new QueryParamML(ParamTypeML.Int, (int)info.Component, 0),
                        new QueryParamML(ParamTypeML.String, info.ComponentName, 0),
                        new QueryParamML(ParamTypeML.Guid, info.MapMaster.id, 0),
                        new QueryParamML(ParamTypeML.Guid, info.SalaryGL.id, 0),
                        new QueryParamML(ParamTypeML.Guid, info.SalarySL.id, 0),
                        new QueryParamML(ParamTypeML.Guid, info.WagesGL.id, 0),
                        new QueryParamML(ParamTypeML.Guid, info.WagesSL.id, 0),
                        new QueryParamML(ParamTypeML.Guid, apiData.division_id, 0)
                    ));
                }
                // The delete and all saves are passed to SetData in one call together with
                // apiData.
                return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(apiData, data_list));
            }
            catch (Exception ex) {
                // An exception while building the batch means SetData was never called. The caller
                // gets RequestDenied with the exception text.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.RequestDenied, ex.Message));
            }
        }

        /// <summary>
        /// Returns a list-view or edit-list layout serialized into JsonDataTable. Stored
        /// configuration is read from the company database unless the view or object is one of the
        /// excluded types below. When nothing stored is used, a built-in default is taken instead.
        /// That default comes from LANRERIAWebListviewColumns for MasterList and from
        /// LANRERIAWebEditListColumns for any other ListType. UsedAtServiceSide decides whether the
        /// type and SQL clause fields are filled or left blank.
        /// </summary>
        internal static LANRERIAServiceRetObject GetListViewConfiguration(
            APIExtendedData apiData,
            LANRERIAListType ListType, 
            LANRERIAMasterListType listViewType, 
            LANRERIAMenuMaster ObjectType,
            bool UsedAtServiceSide
        )
        {
            string strErrorInfo = string.Empty;
            LANRERIAServiceRetObject Ret_Obj = new LANRERIAServiceRetObject(LANRERIAServiceError.RequestDenied, "Error");

            try
            {
                DataSet ds = null;
                // For the login-history view and these object types no query runs. ds stays null
                // and is then handed to the IsNotValidDataSet check below.
                if (
                    listViewType != LANRERIAMasterListType.LV_LOGINHISTORY &&
                    ObjectType != LANRERIAMenuMaster.PayWageSetup &&
                    ObjectType != LANRERIAMenuMaster.LeaveChargingSetup &&
                    ObjectType != LANRERIAMenuMaster.Payhead &&
                    ObjectType != LANRERIAMenuMaster.ProjectManagementSetup && 
                    ObjectType != LANRERIAMenuMaster.AttAnyDevReportsSetup &&
                    ObjectType != LANRERIAMenuMaster.PSC_IntResToResourcePlanning
                )
                {
                    // The first key depends on ListType. EditList uses ObjectType's GetHashCode
                    // number; any other list type uses listViewType's numeric value. (int)ListType
                    // goes as the second parameter, so the same number stored under different list
                    // types stays apart. The query runs against the company database name, not
                    // apiData.db_name.
                    ds = LANRERIAWebDataUtility.GetData(
                        LANRERIAGetQuerySubType.SelectListViewConfigNew,
                        LANRERIAWebServerConfiguration.GetCompanyDBName(null),
                        new object[] { (ListType == LANRERIAListType.EditList ? ObjectType.GetHashCode() : (int)listViewType), (int)ListType },
                        true,
                        out strErrorInfo,
                        true
                    );

                    // A query error is returned as RequestDenied with GetData's message. No
                    // default configuration is substituted in that case.
                    if (!string.IsNullOrWhiteSpace(strErrorInfo))
                    {
                        return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.RequestDenied, strErrorInfo));
                    }
                }

                LANRERIAWebListViewConfigurationInfo info = new LANRERIAWebListViewConfigurationInfo();
                if (!LANRERIAValidateData.IsNotValidDataSet(ds))
                {
                    // The header fields are read from the first row only. The loop below then
                    // turns every row, the first included, into one column entry, so each row
                    // carries both header and column fields.
                    DataRow drHead = ds.Tables[0].Rows[0];
                    info.ID = LANRERIAConvert.ToString(drHead["ID"]);
                    // Type, AllColumn and the From, Where and OrderBy clauses are filled only when
                    // UsedAtServiceSide is true. Otherwise they are 0 or empty strings, so these
                    // fields are not carried in the JSON returned.
                    info.ListType = (UsedAtServiceSide ? LANRERIAConvert.ToInt32(drHead["Type"]) : 0);
                    info.IDColumn = LANRERIAConvert.ToString(drHead["IDColumn"]);
                    info.AllColumn = (UsedAtServiceSide ? LANRERIAConvert.ToString(drHead["AllColumn"]) : "");
                    info.TableName = LANRERIAConvert.ToString(drHead["TableName"]);
                    info.FromClause = (UsedAtServiceSide ? LANRERIAConvert.ToString(drHead["FromClause"]) : "");
                    info.WhereClause = (UsedAtServiceSide ? LANRERIAConvert.ToString(drHead["WhereClause"]) : "");
                    info.OrderByClause = (UsedAtServiceSide ? LANRERIAConvert.ToString(drHead["OrderByClause"]) : "");
                    info.SearchColumn = LANRERIAConvert.ToString(drHead["SearchColumn"]);
                    info.TransferColumn = LANRERIAConvert.ToString(drHead["TransferColumn"]);
                    info.IsCompDB = LANRERIAConvert.ToInt32(drHead["IsCompDB"]);
                    info.IsFreezed = LANRERIAConvert.ToBoolean(drHead["IsFreezed"]);

                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        LANRERIAWebListViewConfigurationColumnDetail columnDetail = new LANRERIAWebListViewConfigurationColumnDetail();
                        columnDetail.ID = LANRERIAConvert.ToString(dr["ColID"]);
                        columnDetail.Name = LANRERIAConvert.ToString(dr["ColName"]);
                        columnDetail.Caption = LANRERIAConvert.ToString(dr["Caption"]);
                        columnDetail.Width = LANRERIAConvert.ToInt32(dr["Width"]);
                        // The stored integers are cast straight to their enums. A number with no
                        // matching member becomes an undefined enum value rather than an error.
                        columnDetail.Alignment = (LANRERIAColumnAlignment)LANRERIAConvert.ToInt32(dr["Alignment"]);
                        columnDetail.ColumnType = (LANRERIAWebGridColumnType)LANRERIAConvert.ToInt32(dr["ColType"]);
                        columnDetail.Decimal = (LANRERIAWebGridSubColumnType)LANRERIAConvert.ToInt32(dr["DecimalDigits"]);

                        info.ColumnDetail.Add(columnDetail);
                    }

                    // For these two view types the transfer, search and ID columns and the first
                    // column's name and caption are forced to fixed values. Whatever was stored
                    // for them is overwritten. This indexes ColumnDetail[0], which exists once at
                    // least one row was added above.
                    if (listViewType == LANRERIAMasterListType.LV_USERPERMISSION || listViewType == LANRERIAMasterListType.LVT_DASHMENUCONFIGURATION)
                    {
                        info.TransferColumn = "Name";
                        info.SearchColumn = "Name";
                        info.IDColumn = "ID";
                        info.ColumnDetail[0].Name = "Name";
                        info.ColumnDetail[0].Caption = "Name";
                    }
                }
                else
                {
                    // Default layout is chosen by ListType. MasterList looks up listViewType.
                    // Every other ListType, not just EditList, looks up ObjectType.
                    if (ListType == LANRERIAListType.MasterList)
                    {
                        info = LANRERIAWebListviewColumns.GetDefaultListviewConfiguration(listViewType, UsedAtServiceSide);
                    }
                    else
                    {
                        info = LANRERIAWebEditListColumns.GetDefaultEditListConfiguration(ObjectType, UsedAtServiceSide);
                    }
                }

                // The stored path and the default path both end here. The info object is
                // serialized into Ret_Obj, which is then passed to ReturnOK.
                Ret_Obj.JsonDataTable = LANRERIAConvert.ClassToJson(info);
                return LANRERIAWebGenericFunction.ReturnOK(Ret_Obj);
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.RequestDenied, ex.Message));
            }
        }

        /// <summary>
        /// Replaces every saved column for one grid type. It queues a delete keyed by GridType,
        /// then one save per column in list order with a 1-based position. Unlike the other savers
        /// here, an empty list is rejected as well as null, so this method cannot clear a grid.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_DataGridViewConfiguration(
            APIExtendedData apiData,
            FCAUIGrid GridType, 
            List<LANRERIAWebDataGridViewConfigurationInfo> info_list
        )
        {
            if (info_list == null || info_list.Count == 0)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info_list");
            }

            LANRERIAServiceRetObject Ret_Obj = new LANRERIAServiceRetObject(LANRERIAServiceError.RequestDenied, "Error");
            List<SetDataInfo> data_list = new List<SetDataInfo>();
            string strErrorInfo = string.Empty;
            try
            {
                data_list.Add(new SetDataInfo(
                    DatabaseType.CompanyDatabase,
                    LANRERIASetQuerySubType.DeleteConGridViewColumn,
                    new QueryParamML(ParamTypeML.Int, GridType.GetHashCode(), 0)
                ));

                // childIndex numbers the saved columns 1, 2, 3 in list order. dataBind stays 0 and
                // is written with every column.
                int childIndex = 1;
                int dataBind = 0;

                foreach (LANRERIAWebDataGridViewConfigurationInfo childInfo in info_list)
                {
                    // Called before any field of the column is read, so whatever it sets or cleans
                    // is what gets saved.
                    childInfo.SetDefaultValuesAndCleanData();
                    string caption = string.Empty;
                    // With a band name, the stored caption is the band and the caption joined by a
                    // vertical bar. Example: BandName "Pay" and Caption "Basic" store "Pay|Basic";
                    // without a band only "Basic" is stored.
                    if (LANRERIAValidateData.IsValidString(childInfo.BandName))
                    {
                        caption = childInfo.BandName + "|" + childInfo.Caption;
                    }
                    else
                    {
                        caption = childInfo.Caption;
                    }

                    // A valid incoming ID is kept, so a column keeps its identity across the
                    // delete and re-save; otherwise a new GUID is made. GridType is written both
                    // as its number and as its enum name. Editable and IsFreezed are stored as 1
                    // or 0.
                    data_list.Add(new SetDataInfo(
                        DatabaseType.CompanyDatabase,
                        LANRERIASetQuerySubType.SaveConGridViewColumn,
                        new QueryParamML(ParamTypeML.Guid, LANRERIAValidateData.IsValidGUID(childInfo.ID) ? childInfo.ID : Guid.NewGuid().ToString(), 0),
                        new QueryParamML(ParamTypeML.Int, (int)GridType, 0),
                        new QueryParamML(ParamTypeML.Int, childIndex, 0),
                        new QueryParamML(ParamTypeML.Int, childInfo.ColumnType.GetHashCode(), 0),
                        new QueryParamML(ParamTypeML.String, childInfo.Name, 0),
                        new QueryParamML(ParamTypeML.String, caption, 0),
                        new QueryParamML(ParamTypeML.Int, childInfo.Width, 0),
                        new QueryParamML(ParamTypeML.Boolean, childInfo.IsPercentage, 0),
                        new QueryParamML(ParamTypeML.Int, childInfo.Alignment.GetHashCode(), 0),
                        new QueryParamML(ParamTypeML.Int, (childInfo.Editable ? 1 : 0), 0),
                        new QueryParamML(ParamTypeML.String, GridType.ToString(), 0),
                        new QueryParamML(ParamTypeML.Int, dataBind, 0),
                        new QueryParamML(ParamTypeML.Int, childInfo.SubColumnType.GetHashCode(), 0),
                        new QueryParamML(ParamTypeML.Int, (childInfo.IsFreezed ? 1 : 0), 0),
                        new QueryParamML(ParamTypeML.Int, childInfo.DecimalDigit, 0)
                    ));

                    childIndex++;
                }
                return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(apiData, data_list));
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.RequestDenied, ex.Message));
            }
        }

        /// <summary>
        /// Saves a list-view header and its columns. Only after SetData reports OK does it clear
        /// the matching cached entry in LANRERIAWebServiceStaticData. MasterList_EditList equal to
        /// 1 means info.ListType holds a LANRERIAMasterListType value; any other value means it
        /// holds a LANRERIAMenuMaster value. That choice decides both the name written for the
        /// header and which cache is cleared.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_ListViewConfiguration(
            APIExtendedData apiData,
            LANRERIAWebListViewConfigurationInfo info
        )
        {
            if (info == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");
            }

            LANRERIAServiceRetObject Ret_Obj = new LANRERIAServiceRetObject(LANRERIAServiceError.RequestDenied, "Error");
            List<SetDataInfo> data_list = new List<SetDataInfo>();
            string strErrorInfo = string.Empty;
            try
            {
                // The header is queued first, and every column entry below carries info.ID as its
                // parent. The name parameter is the enum name of ListType read through the type
                // chosen by MasterList_EditList. The fifth string parameter is always written
                // empty.
                data_list.Add(new SetDataInfo(
                    DatabaseType.CompanyDatabase,
                    LANRERIASetQuerySubType.SaveListViewUI,
                    new QueryParamML(ParamTypeML.Int, info.MasterList_EditList, 0),
                    new QueryParamML(ParamTypeML.Int, info.ListType, 0),
                    new QueryParamML(ParamTypeML.Guid, info.ID, 0),
                    new QueryParamML(ParamTypeML.String, info.MasterList_EditList == 1 ? ((LANRERIAMasterListType)info.ListType).ToString() : ((LANRERIAMenuMaster)info.ListType).ToString(), 0),
                    new QueryParamML(ParamTypeML.String, info.IDColumn, 0),
                    new QueryParamML(ParamTypeML.String, info.AllColumn, 0),
                    new QueryParamML(ParamTypeML.String, "", 0),
                    new QueryParamML(ParamTypeML.String, info.FromClause, 0),
                    new QueryParamML(ParamTypeML.String, info.WhereClause, 0),
                    new QueryParamML(ParamTypeML.String, info.OrderByClause, 0),
                    new QueryParamML(ParamTypeML.String, info.SearchColumn, 0),
                    new QueryParamML(ParamTypeML.String, info.TransferColumn, 0),
                    new QueryParamML(ParamTypeML.Int, info.IsCompDB, 0),
                    new QueryParamML(ParamTypeML.String, info.TableName, 0),
                    new QueryParamML(ParamTypeML.Boolean, info.IsFreezed, 0)
                ));

                // A deleted column is removed and skipped without taking a position, so the
                // columns that remain are numbered without gaps. Example: columns A, B (Deleted),
                // C are saved as A at 1 and C at 2.
                int childIndex = 1;
                foreach (LANRERIAWebListViewConfigurationColumnDetail childInfo in info.ColumnDetail)
                {
                    if (childInfo.RowStatus == LANRERIARowStatus.Deleted)
                    {
                        data_list.Add(new SetDataInfo(
                            DatabaseType.CompanyDatabase,
                            LANRERIASetQuerySubType.DeleteListViewColumn,
                            new QueryParamML(ParamTypeML.Guid, childInfo.ID, 0),
                            new QueryParamML(ParamTypeML.Guid, info.ID, 0)
                        ));

                        continue;
                    }

                    // A column that is not deleted is written with the ID it arrived with. Unlike
                    // the grid saver, no new GUID is made here, so every column must already carry
                    // one.
                    data_list.Add(new SetDataInfo(
                        DatabaseType.CompanyDatabase,
                        LANRERIASetQuerySubType.SaveListViewColumn,
                        new QueryParamML(ParamTypeML.Guid, childInfo.ID, 0),
                        new QueryParamML(ParamTypeML.Guid, info.ID, 0),
                        new QueryParamML(ParamTypeML.String, childInfo.Name, 0),
                        new QueryParamML(ParamTypeML.String, childInfo.Caption, 0),
                        new QueryParamML(ParamTypeML.Int, childInfo.Width, 0),
                        new QueryParamML(ParamTypeML.Int, childInfo.Alignment.GetHashCode(), 0),
                        new QueryParamML(ParamTypeML.Int, childInfo.ColumnType.GetHashCode(), 0),
                        new QueryParamML(ParamTypeML.Int, childInfo.Decimal.GetHashCode(), 0),
                        new QueryParamML(ParamTypeML.Int, childIndex, 0)
                    ));

                    childIndex++;
                }

                Ret_Obj = FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(apiData, data_list));
                // The cache is cleared only on OK. On any other return code the cache is left
                // alone and RequestDenied is returned.
                if (Ret_Obj.ReturnCode == LANRERIAServiceError.OK)
                {
                    if (info.MasterList_EditList == 1)
                    {
                        LANRERIAWebServiceStaticData.ClearListViewConfiguration((LANRERIAMasterListType)info.ListType);
                    }
                    else
                    {
                        LANRERIAWebServiceStaticData.ClearEditListConfiguration((LANRERIAMenuMaster)info.ListType);
                    }
                    // On success the caller gets a new OK object with an empty message, not the
                    // object SetData returned.
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OK, ""));
                }
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.RequestDenied, strErrorInfo));
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.RequestDenied, ex.Message));
            }
        }

        /// <summary>
        /// Replaces the attribute configuration for one MasterType. It queues a delete keyed by the
        /// master type's number and Guid.Empty, then one SaveConAttributeConfig entry per item. A
        /// null list is rejected. An empty list passes with only the delete, which empties that
        /// master type's configuration.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_GLAttributeSetup(
           APIExtendedData apiData,
           LANRERIAMenuMaster MasterType,
           List<LANRERIAWebGLAttributeSetupInfo> info_list
        )
        {
            if (info_list == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info_list");
            }

            LANRERIAServiceRetObject Ret_Obj = new LANRERIAServiceRetObject(LANRERIAServiceError.RequestDenied, "Error");
            List<SetDataInfo> data_list = new List<SetDataInfo>();
            string strErrorInfo = string.Empty;
            try
            {
                data_list.Add(new SetDataInfo(
                    DatabaseType.CompanyDB,
                    LANRERIASetQuerySubType.DeleteGLConAttributeConfig,
                    new QueryParamML(ParamTypeML.Int, MasterType.GetHashCode(), 0),
                    new QueryParamML(ParamTypeML.Guid, Guid.Empty, 0)
                ));

                foreach (LANRERIAWebGLAttributeSetupInfo info in info_list)
                {
                    // Each item is cleaned before its fields are read, so the cleaned values are
                    // the ones saved.
                    info.SetDefaultValuesAndCleanData();
                    // Sequence is stored zero-based, so an item with Sequence 1 is saved as 0.
                    // AttributeType and DocumentType are each written twice, as number and as enum
                    // name. ApplicableFor, AllowBlank and FilterBasedOn also come from the item.
                    // The other slots hold fixed zeros, a single fixed 1, and null in both Guid
                    // positions.
                    data_list.Add(new SetDataInfo(
                        DatabaseType.CompanyDB,
                        LANRERIASetQuerySubType.SaveConAttributeConfig,

                        new QueryParamML(ParamTypeML.Guid, info.ID, 0),
                        new QueryParamML(ParamTypeML.Int, MasterType.GetHashCode(), 0),
                        new QueryParamML(ParamTypeML.Guid, null, 0),
                        new QueryParamML(ParamTypeML.Int, info.Sequence - 1, 0),
                        new QueryParamML(ParamTypeML.String, info.Description, 0),
                        new QueryParamML(ParamTypeML.Int, info.AttributeType.GetHashCode(), 0),
                        new QueryParamML(ParamTypeML.String, info.AttributeType.ToString(), 0),
                        new QueryParamML(ParamTypeML.Int, info.ApplicableFor.GetHashCode(), 0),
                        new QueryParamML(ParamTypeML.Int, info.DocumentType.GetHashCode(), 0),
                        new QueryParamML(ParamTypeML.String, info.DocumentType.ToString(), 0),
                        new QueryParamML(ParamTypeML.Double, 0, 0),
                        new QueryParamML(ParamTypeML.Double, 0, 0),
                        new QueryParamML(ParamTypeML.Int, 1, 0),
                        new QueryParamML(ParamTypeML.Boolean, info.AllowBlank, 0),
                        new QueryParamML(ParamTypeML.Double, 0, 0),
                        new QueryParamML(ParamTypeML.Guid, null, 0),
                        new QueryParamML(ParamTypeML.Double, 0, 0),
                        new QueryParamML(ParamTypeML.Double, 0, 0),
                        new QueryParamML(ParamTypeML.Double, 0, 0),
                        new QueryParamML(ParamTypeML.Double, 0, 0),
                        new QueryParamML(ParamTypeML.Int, info.FilterBasedOn.GetHashCode(), 0)
                    ));
                }
                return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(apiData, data_list));
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.RequestDenied, ex.Message));
            }
        }


        /// <summary>
        /// Uses the same delete and SaveConAttributeConfig queries as SaveUpdate_GLAttributeSetup,
        /// but keys them by MasterUDFType's number instead of a LANRERIAMenuMaster. Both methods
        /// must therefore fill the same positional parameter list. Null is rejected. An empty list
        /// only queues the delete.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_MasterUDF(
          APIExtendedData apiData,
          LANRERIAMasterUDFType MasterUDFType,
          List<LANRERIAWebMasterUDFSetupInfo> info_list
        )
        {
            if (info_list == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info_list");
            }

            LANRERIAServiceRetObject Ret_Obj = new LANRERIAServiceRetObject(LANRERIAServiceError.RequestDenied, "Error");
            List<SetDataInfo> data_list = new List<SetDataInfo>();
            string strErrorInfo = string.Empty;
            try
            {
                // The same delete as in the GL attribute save, here scoped by the UDF type's
                // number with Guid.Empty.
                data_list.Add(new SetDataInfo(
                    DatabaseType.CompanyDB,
                    LANRERIASetQuerySubType.DeleteGLConAttributeConfig,
                    new QueryParamML(ParamTypeML.Int, MasterUDFType.GetHashCode(), 0),
                    new QueryParamML(ParamTypeML.Guid, Guid.Empty, 0)
                ));

                foreach (LANRERIAWebMasterUDFSetupInfo info in info_list)
                {
                    info.SetDefaultValuesAndCleanData();
                    // Sequence is again stored zero-based. In the slots that carry attribute and
                    // document data in the GL save, this writes zeros and empty strings, and
                    // FieldType takes the eleventh slot. AskInDoc is saved only for Attendance;
                    // every other UDF type stores false. ID, Description and AllowBlank come from
                    // the item, and the rest are fixed blanks.
                    data_list.Add(new SetDataInfo(
                        DatabaseType.CompanyDB,
                        LANRERIASetQuerySubType.SaveConAttributeConfig,

                        new QueryParamML(ParamTypeML.Guid, info.ID, 0),
                        new QueryParamML(ParamTypeML.Int, MasterUDFType.GetHashCode(), 0),
                        new QueryParamML(ParamTypeML.Guid, "", 0),
                        new QueryParamML(ParamTypeML.Int, info.Sequence - 1, 0),
                        new QueryParamML(ParamTypeML.String, info.Description, 0),
                        new QueryParamML(ParamTypeML.Double, 0, 0),
                        new QueryParamML(ParamTypeML.String, "", 0),
                        new QueryParamML(ParamTypeML.Double, 0, 0),
                        new QueryParamML(ParamTypeML.Double, 0, 0),
                        new QueryParamML(ParamTypeML.String, "", 0),
                        new QueryParamML(ParamTypeML.Int, info.FieldType.GetHashCode(), 0),
                        new QueryParamML(ParamTypeML.Boolean, (MasterUDFType == LANRERIAMasterUDFType.Attendance ? info.AskInDoc : false), 0),
                        new QueryParamML(ParamTypeML.Int, 1, 0),
                        new QueryParamML(ParamTypeML.Boolean, info.AllowBlank, 0),
                        new QueryParamML(ParamTypeML.Int, 0, 0),
                        new QueryParamML(ParamTypeML.Guid, Guid.Empty, 0),
                        new QueryParamML(ParamTypeML.Int, 0, 0),
                        new QueryParamML(ParamTypeML.Int, 0, 0),
                        new QueryParamML(ParamTypeML.Int, 0, 0),
                        new QueryParamML(ParamTypeML.Int, 0, 0),
                        new QueryParamML(ParamTypeML.Int, 0, 0)
                    ));
                }
                return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(apiData, data_list));
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.RequestDenied, ex.Message));
            }
        }
    }
}
