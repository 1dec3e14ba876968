/*
 * Imports receipt and issue rows and resolves text values to master-record IDs. The import rejects
 * rows with a blank Name and saves one new invoice record per remaining row, with default values,
 * a fresh Guid ID and the given menu master type. It logs each failure into dtFailed and counts
 * each success. GetID looks values up in a per-company, per-list-type cache of master tables. When
 * no row matches, it creates a master through CreateNewMaster, re-reads it and appends it to the
 * cache. GetComboValue turns an enum member name into its integer value.
 */
using LANRERIAIntUtility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace SyreZa
{
    internal static partial class FWImportFunction
    {
        /// <summary>
        /// Static cache keyed by company_id, then by list type. GetID fills it lazily, and it lives
        /// as long as the process, so masters added elsewhere after a list is first loaded are not
        /// seen here.
        /// </summary>
        private static Dictionary<string, Dictionary<LANRERIAMasterListType, DataTable>> dicSupportData = null;

        #region "Rm Receipt Import"

        internal static LANRERIAServiceRetObject Import_RMReceiptIssueService(APIExtendedData apiData, LANRERIAIntUtility.LANRERIAMenuMaster master_type, Dictionary<string, string> dicExcelColumnMapping, dynamic import_dynamic_object, ref int success_count, DataTable dtFailed)
        {
            // Only the first row is checked for a Name member. A null there rejects the whole
            // import before any row is processed.
            if (import_dynamic_object[0].Name == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Invalid_Param, "Name column not define");
            }
            LANRERIAServiceRetObject retObject = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");

            for (int iIndex = 0; iIndex < import_dynamic_object.Count; iIndex++)
            {
                // A blank name is logged with its row index and an empty name, and the row is
                // skipped without touching success_count.
                if (string.IsNullOrWhiteSpace((string)import_dynamic_object[iIndex].Name))
                {
                    LANRERIAWebGenericFunction.AddInFail(dtFailed, iIndex, "", "Name cannot be left blank");
                    continue;
                }

                LANRERIAWebInvoiceInfo data = new LANRERIAWebInvoiceInfo();
                {
                    data.SetDefaultValuesAndCleanData();
                    data.CommonInfo.ID = System.Guid.NewGuid().ToString();
                    data.CommonInfo.VType = master_type;
                    data.CommonInfo.NewMode = true;
                    retObject = FWDataFunctions.SaveUpdate_Invoice(apiData, data, false, false, true, false);
                    // A null result counts as a failure, and its logged message falls back to
                    // "Error".
                    if (retObject == null || (int)retObject.ReturnCode != (int)LANRERIAServiceError.NoError)
                    {
                        LANRERIAWebGenericFunction.AddInFail(dtFailed, iIndex, (string)import_dynamic_object[iIndex].Name, retObject == null ? "Error" : retObject.Message);
                    }
                    else
                        success_count = success_count + 1;
                }
            }
            // Once past the Name check this always reports NoError, so per-row outcomes are only
            // in dtFailed and success_count.
            return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.NoError, ""));
        }
        #endregion

        #region "Utility Function"

        /// <summary>
        /// Blank input, an unknown name or any parse exception returns 0, so 0 also means not
        /// found. Enum.Parse is case-sensitive here and also accepts numeric text, so "5" gives 5.
        /// </summary>
        internal static int GetComboValue(string value, Type enumType)
        {
            if (string.IsNullOrWhiteSpace(LANRERIAConvert.ToString(value)))
                return 0;
            else
            {
                try
                {
                    object name = Enum.Parse(enumType, value);
                    return LANRERIAConvert.ToInt32(name);
                }
                catch (Exception)
                {
                    return 0;
                }
            }
        }

        internal static string GetID(APIExtendedData apiData, LANRERIAMenuMaster MasterType, string value, out string strErrorInfo, string parent = "")
        {
            // Empty input returns an empty ID with no error.
            strErrorInfo = "";
            if (string.IsNullOrWhiteSpace(value))
                return string.Empty;

            LANRERIAServiceRetObject retObject = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            if (dicSupportData == null)
            {
                dicSupportData = new Dictionary<string, Dictionary<LANRERIAMasterListType, DataTable>>();
            }
            if (!dicSupportData.ContainsKey(apiData.company_id))
            {
                dicSupportData.Add(apiData.company_id, new Dictionary<LANRERIAMasterListType, DataTable>());
            }

            DataSet ds = null;
            // Only the first list type mapped to the menu master is used, and Invalid_All_Zero
            // means there is nothing to search.
            LANRERIAMasterListType listType = LANRERIAConvert.GetAllMasterListType(MasterType)[0];
            if (listType == LANRERIAMasterListType.Invalid_All_Zero)
                return string.Empty;

            if (!dicSupportData[apiData.company_id].ContainsKey(listType))
            {
                ds = FWListFunction.GetMaterListData(apiData, listType, LANRERIAMasterListSubType.Invalid_All_Zero, LANRERIAIntUtility.LANRERIAMenuMaster.Invalid_Menu_Mapping, "", "", false, "", false, false, null, false, out strErrorInfo);

                // On a load error the message stays in strErrorInfo and nothing is cached, so a
                // later call retries the load.
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return "";
                }

                dicSupportData[apiData.company_id].Add(listType, ds.Tables[0]);
            }
            DataTable dataTable = dicSupportData[apiData.company_id][listType];
            if (dataTable == null)
                return string.Empty;

            // Single quotes are doubled for a DataTable.Select literal, so O'Neil becomes
            // 'O''Neil'.
            string literal = LANRERIAConvert.ToString(value).Replace("'", "''");

            string searchExpression = "(name = '" + literal + "' or code = '" + literal + "')";
            // Columns.Contains ignores case, so "mappingcode" also finds a MappingCode column.
            if (MasterType == LANRERIAMenuMaster.Item && dataTable.Columns.Contains("mappingcode"))
            {
                searchExpression = "(name = '" + literal + "' or code = '" + literal + "' or MappingCode = '" + literal + "')";
            }
            // The parent filter is added only when parent parses to a non-empty Guid. Otherwise
            // matching runs across the whole list.
            if (listType == LANRERIAMasterListType.ItemSubLedger && LANRERIAConvert.ToGuid(parent) != Guid.Empty)
            {
                searchExpression = searchExpression + " And ItemID = '" + parent + "'";
            }
            else if (listType == LANRERIAMasterListType.Bin && LANRERIAConvert.ToGuid(parent) != Guid.Empty)
            {
                searchExpression = searchExpression + " And GLID = '" + parent + "'";
            }
            DataRow[] row = dataTable.Select(searchExpression);
            if (row != null && row.Length > 0)
            {
                // With several matches, the first row returned by Select wins.
                return LANRERIAConvert.ToString(row[0]["id"]);
            }

            // A fresh Guid becomes the new master's ID (and its code). The row is then re-read by that ID.
            string newCode = Guid.NewGuid().ToString();
            retObject = CreateNewMaster(apiData, newCode, MasterType, value, parent);
            if (retObject.ReturnCode != LANRERIAServiceError.NoError)
            {
                strErrorInfo = retObject.Message;
                return string.Empty;
            }
            // This second load is filtered by newCode, so it should return just the new master.
            ds = FWListFunction.GetMaterListData(apiData, listType, LANRERIAMasterListSubType.Invalid_All_Zero, LANRERIAIntUtility.LANRERIAMenuMaster.Invalid_Menu_Mapping, newCode, "", false, "", false, false, null, false, out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return "";
            }
            if (LANRERIAValidateData.IsNotValidDataSet(ds))
                return string.Empty;

            // The fetched row is copied into the cached table, so the same value found again
            // resolves from cache instead of creating another master.
            DataRow dr = dicSupportData[apiData.company_id][listType].NewRow();
            dr.ItemArray = ds.Tables[0].Rows[0].ItemArray;
            dicSupportData[apiData.company_id][listType].Rows.Add(dr);
            return newCode;
        }
        #endregion
    }
}
