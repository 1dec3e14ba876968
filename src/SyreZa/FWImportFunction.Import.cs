using LANRERIAIntUtility;
using System;
using System.Collections.Generic;
using System.Data;

namespace SyreZa
{
    /// <summary>
    /// The import helpers the importers call: cell values through the column mapping, the default
    /// mapping of a type, billing charges and item lines of a sheet row, masters created by name,
    /// and the importers of the rows that arrive as the dynamic JSON list.
    /// </summary>
    internal static partial class FWImportFunction
    {
        #region "Cell values"

        /// <summary>
        /// The cell of the mapped column for a field, as text. A field with no mapping, a mapped
        /// column the sheet lacks, or an empty cell gives an empty string.
        /// </summary>
        internal static string GetValue(DataRow row, Dictionary<string, string> dicExcelColumnMapping, string columnName)
        {
            if (row == null || dicExcelColumnMapping == null || string.IsNullOrWhiteSpace(columnName)) return string.Empty;
            string excelColumn;
            if (!dicExcelColumnMapping.TryGetValue(columnName, out excelColumn) || string.IsNullOrWhiteSpace(excelColumn)) return string.Empty;
            if (!row.Table.Columns.Contains(excelColumn) || row[excelColumn] == DBNull.Value) return string.Empty;
            return LANRERIAConvert.ToString(row[excelColumn]).Trim();
        }

        /// <summary>
        /// The document's user fields from the columns UDF1 ... UDF20.
        /// </summary>
        internal static LANRERIAWebDocumentUDF GetDocumentUDF(DataRow row, Dictionary<string, string> dicExcelColumnMapping)
        {
            LANRERIAWebDocumentUDF udf = new LANRERIAWebDocumentUDF();
            foreach (System.Reflection.FieldInfo field in typeof(LANRERIAWebDocumentUDF).GetFields())
            {
                if (field.FieldType == typeof(string) && field.Name.StartsWith("UDF"))
                {
                    field.SetValue(udf, GetValue(row, dicExcelColumnMapping, field.Name));
                }
            }
            return udf;
        }

        /// <summary>
        /// The value of a field of one dynamic (JSON) row, as text; empty when the row lacks it.
        /// </summary>
        private static string GetDynamicValue(dynamic row, string name)
        {
            Newtonsoft.Json.Linq.JObject obj = row as Newtonsoft.Json.Linq.JObject;
            if (obj == null) return string.Empty;
            Newtonsoft.Json.Linq.JToken token;
            if (!obj.TryGetValue(name, StringComparison.OrdinalIgnoreCase, out token) || token == null || token.Type == Newtonsoft.Json.Linq.JTokenType.Null) return string.Empty;
            return LANRERIAConvert.ToString(token.ToString()).Trim();
        }
        #endregion

        #region "Default format"

        /// <summary>Header columns every document format starts with, in sheet order.</summary>
        private static readonly string[] m_DocumentHeaderColumns = new string[]
        {
            "VoucherNo", "Date", "Prefix", "VNo", "Suffix", "Branch", "Party", "SubParty", "Currency", "ConvRate",
            "PartyRefNo", "PartyRefDate", "Narration"
        };

        /// <summary>Item line columns that follow the header, in sheet order.</summary>
        private static readonly ItemEnumGrid[] m_DocumentItemColumns = new ItemEnumGrid[]
        {
            ItemEnumGrid.POItemID, ItemEnumGrid.BrandSize, ItemEnumGrid.UPC, ItemEnumGrid.WarehouseName, ItemEnumGrid.DocUnitMtrCode,
            ItemEnumGrid.Qty, ItemEnumGrid.Rate, ItemEnumGrid.Amount, ItemEnumGrid.MRP, ItemEnumGrid.PrintName, ItemEnumGrid.Remark
        };

        /// <summary>Other names under which the importers read a column of the default format.</summary>
        private static readonly Dictionary<string, string[]> m_DefaultColumnAliases = new Dictionary<string, string[]>
        {
            { ItemEnumGrid.POItemID.ToString(), new[] { "ItemCode", "Item", "ItemName" } },
            { ItemEnumGrid.WarehouseName.ToString(), new[] { ItemEnumGrid.Warehouse.ToString(), ItemEnumGrid.ItemWarehouseCode.ToString(), ItemEnumGrid.godown_id.ToString() } },
            { ItemEnumGrid.UPC.ToString(), new[] { ItemEnumGrid.UPCCode.ToString(), ItemEnumGrid.ItemUPC.ToString() } },
            { "Narration", new[] { "FooterNarration" } }
        };

        /// <summary>
        /// The format used when no saved format is named: the document header columns from column
        /// A on, then the item line columns, then the billing columns the type's billing setup
        /// applies.
        /// </summary>
        internal static List<LANRERIAWebExcelColumnMapping> GetDefaultExcelColumnMapping(APIExtendedData apiData, LANRERIAMenuMaster vtype, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;
            List<LANRERIAWebExcelColumnMapping> lstExcelColumnMapping = new List<LANRERIAWebExcelColumnMapping>();
            int ColNo = 1;
            foreach (string colname in m_DocumentHeaderColumns)
            {
                lstExcelColumnMapping.Add(new LANRERIAWebExcelColumnMapping(colname, ColNo++));
            }
            // The material line of adjustments and receipt/issues reads the item line columns under their ItemEnumGrid numbers.
            foreach (ItemEnumGrid col in m_DocumentItemColumns)
            {
                lstExcelColumnMapping.Add(new LANRERIAWebExcelColumnMapping(col.ToString(), ColNo));
                lstExcelColumnMapping.Add(new LANRERIAWebExcelColumnMapping(((int)col).ToString(), ColNo++));
            }
            // The importers other than the order's read the item as ItemCode, Item or ItemName, the warehouse as Warehouse,
            // ItemWarehouseCode or godown_id, the UPC as UPCCode or ItemUPC and some the narration as FooterNarration: those
            // names read the sheet columns of POItemID, WarehouseName, UPC and Narration, which the workbooks head.
            foreach (KeyValuePair<string, string[]> alias in m_DefaultColumnAliases)
            {
                string excelColumn = lstExcelColumnMapping.Find(c => c.Description == alias.Key).ExcelColumnNo;
                foreach (string colname in alias.Value)
                {
                    lstExcelColumnMapping.Add(new LANRERIAWebExcelColumnMapping(colname, excelColumn, string.Empty));
                }
            }
            AddBillingColumns(apiData, vtype, lstExcelColumnMapping, ref ColNo, out strErrorInfo);
            return lstExcelColumnMapping;
        }
        #endregion

        #region "Billing and item lines"

        /// <summary>
        /// The billing charges of a row: for each applicable charge its value column
        /// (Doc_Freight_Value, or Line_... for a line), else its rate column applied to the
        /// row's amount; the tax code from Doc_TaxCode / Line_TaxCode.
        /// </summary>
        internal static LANRERIABillingInfo GetBillingCharges(APIExtendedData apiData, FCANDocumentSetupForUse DocumentSetup, bool DocumentLevel,
            DataRow row, Dictionary<string, string> dicExcelColumnMapping, Dictionary<LANRERIAMiscCharges, FCANBillingSetupRow> dicBillCharges, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;
            string prefix = DocumentLevel ? "Doc_" : "Line_";
            LANRERIABillingInfo billing = new LANRERIABillingInfo();
            billing.TaxCode.id = GetID(apiData, LANRERIAMenuMaster.GSTTaxCode, GetValue(row, dicExcelColumnMapping, prefix + "TaxCode"), out strErrorInfo);
            if (dicBillCharges == null) return billing;
            double baseAmount = LANRERIAConvert.ToDouble(GetValue(row, dicExcelColumnMapping, ItemEnumGrid.Amount.ToString()));
            foreach (LANRERIAMiscCharges charge in dicBillCharges.Keys)
            {
                double value = LANRERIAConvert.ToDouble(GetValue(row, dicExcelColumnMapping, prefix + charge.ToString() + "_Value"));
                if (value == 0)
                {
                    double rate = LANRERIAConvert.ToDouble(GetValue(row, dicExcelColumnMapping, prefix + charge.ToString() + "_Rate"));
                    value = Math.Round(baseAmount * rate / 100, 2);
                }
                if (value != 0) billing.SetAmount(charge, value);
            }
            return billing;
        }

        /// <summary>
        /// One item line of a document from a sheet row: item, unit, quantities, rate and amount
        /// (quantity times rate when the amount is blank), line charges and the line's taxable value
        /// and tax worked out from them, and the posting accounts
        /// (the item's own where the sheet names none).
        /// </summary>
        internal static LANRERIAWebDocItemDetail GetItemDetail(APIExtendedData apiData, LANRERIAMenuMaster VType, DataRow row,
            Dictionary<string, string> dicExcelColumnMapping, Dictionary<LANRERIAMiscCharges, FCANBillingSetupRow> dicBillCharges,
            FCANDocumentSetupForUse DocumentSetup, LANRERIAInputFor_GetItemInfo ItemInfoInput, InvoiceType MultiPartType,
            double ConvRate, double Progressive, int GSTType, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;
            LANRERIAWebDocItemDetail LineDetail = new LANRERIAWebDocItemDetail();
            LineDetail.ID = Guid.NewGuid().ToString();
            LineDetail.Item.id = ItemInfoInput.ItemID;
            LineDetail.SubItem.id = ItemInfoInput.SubItemID;
            LineDetail.UPC.id = ItemInfoInput.UPCID;
            LineDetail.Godown.id = ItemInfoInput.WarehouseID;
            LineDetail.ItemSDAttributes.CopyFrom(ItemInfoInput.SDAttribute);
            LineDetail.DocUnit.id = GetID(apiData, LANRERIAMenuMaster.Setup_Unit, GetValue(row, dicExcelColumnMapping, ItemEnumGrid.DocUnitMtrCode.ToString()), out strErrorInfo);
            LineDetail.PrintName = GetValue(row, dicExcelColumnMapping, ItemEnumGrid.PrintName.ToString());
            LineDetail.DocQty = LANRERIAConvert.ToDouble(GetValue(row, dicExcelColumnMapping, ItemEnumGrid.Qty.ToString()));
            LineDetail.StkQty = LineDetail.DocQty;
            LineDetail.PackQty = LANRERIAConvert.ToDouble(GetValue(row, dicExcelColumnMapping, ItemEnumGrid.PackQty.ToString()));
            LineDetail.GPackQty = LANRERIAConvert.ToDouble(GetValue(row, dicExcelColumnMapping, ItemEnumGrid.GPackQty.ToString()));
            LineDetail.Rate = LANRERIAConvert.ToDouble(GetValue(row, dicExcelColumnMapping, ItemEnumGrid.Rate.ToString()));
            LineDetail.MRP = LANRERIAConvert.ToDouble(GetValue(row, dicExcelColumnMapping, ItemEnumGrid.MRP.ToString()));
            LineDetail.Amount = LANRERIAConvert.ToDouble(GetValue(row, dicExcelColumnMapping, ItemEnumGrid.Amount.ToString()));
            if (LineDetail.Amount == 0)
            {
                LineDetail.Amount = LineDetail.DocQty * LineDetail.Rate;
            }
            LineDetail.Remark = GetValue(row, dicExcelColumnMapping, ItemEnumGrid.Remark.ToString());
            LineDetail.BillingInfo = GetBillingCharges(apiData, DocumentSetup, false, row, dicExcelColumnMapping, dicBillCharges, out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo)) return LineDetail;
            LineDetail.BillingInfo.CalculateTaxable(dicBillCharges, VType, MultiPartType, ConvRate, LineDetail.DocQty, LineDetail.PackQty, LineDetail.GPackQty, LineDetail.Amount,
                LineDetail.MRP, 0, DocumentSetup.PaymentTermsBasedPartialInvoicing, DocumentSetup.TaxCodeOverrideApplicable);

            LineDetail.LineLevelPostingGL.PostingGL.id = GetID(apiData, LANRERIAMenuMaster.Setup_Ledger, GetValue(row, dicExcelColumnMapping, ItemEnumGrid.PostingGL.ToString()), out strErrorInfo);
            LineDetail.LineLevelPostingGL.PostingSL.id = GetID(apiData, LANRERIAMenuMaster.Setup_SubLedger, GetValue(row, dicExcelColumnMapping, ItemEnumGrid.PostingSL.ToString()), out strErrorInfo);
            if (!LANRERIAValidateData.IsValidGUID(LineDetail.LineLevelPostingGL.PostingGL.id))
            {
                LANRERIAOutputFor_GetItemInfo GLInfoOutput = LANRERIAWebGetItemInfo.GetItemInfoProperty(apiData, ItemInfoInput, out strErrorInfo);
                if (!string.IsNullOrWhiteSpace(strErrorInfo)) return LineDetail;
                LineDetail.LineLevelPostingGL.PostingGL.id = GLInfoOutput.PostingGL.PostingGL.id;
                LineDetail.LineLevelPostingGL.PostingSL.id = GLInfoOutput.PostingGL.PostingSL.id;
            }
            return LineDetail;
        }
        #endregion

        #region "Masters"

        /// <summary>
        /// Creates a single-line master of the type under the given ID (GetID re-reads it by that
        /// ID) with the name and code (the ID where no code is given), under the parent where one
        /// is given, through the masters' own save.
        /// </summary>
        internal static LANRERIAServiceRetObject CreateNewMaster(APIExtendedData apiData, string id, LANRERIAMenuMaster MasterType, string name, string parent, string code = null)
        {
            LANRERIAWebSingleLineMasterInfo info = new LANRERIAWebSingleLineMasterInfo();
            info.CommonInfo.ID = id;
            info.CommonInfo.MasterType = MasterType;
            info.CommonInfo.NewMode = true;
            info.CommonInfo.Name = name;
            info.CommonInfo.Code.CombineVoucherNumber = info.CommonInfo.Code.DirectAlphaNumericNumber = code ?? id;
            info.UnderID.id = parent;
            return FWSaveDisplayMasterFunction.SaveUpdate_CommonMaster(apiData, info);
        }

        /// <summary>
        /// Imports rows of the master types the program keeps in MstCommon: each row's Name (required), Code and Under (the
        /// parent's name or code, found or created as GetID does). Each row is saved as a new single-line master; a row the
        /// master's own checks refuse (a name or code already there) is reported failed with their
        /// message.
        /// </summary>
        private static LANRERIAServiceRetObject ImportMasterRows(APIExtendedData apiData, LANRERIAMenuMaster master_type, dynamic import_dynamic_object, ref int success_count, DataTable dtFailed)
        {
            return ImportNamedRows(apiData, (object)import_dynamic_object, ref success_count, dtFailed, (row, name) =>
            {
                string code = GetDynamicValue(row, "Code");
                string strErrorInfo;
                string parent = GetID(apiData, master_type, GetDynamicValue(row, "Under"), out strErrorInfo);
                if (string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    LANRERIAServiceRetObject retObject = CreateNewMaster(apiData, Guid.NewGuid().ToString(), master_type, name, parent, string.IsNullOrWhiteSpace(code) ? Guid.NewGuid().ToString() : code);
                    if (retObject == null || retObject.ReturnCode != LANRERIAServiceError.NoError) strErrorInfo = retObject == null ? "Error" : retObject.Message;
                }
                return string.IsNullOrWhiteSpace(strErrorInfo) ? null : strErrorInfo;
            });
        }

        /// <summary>
        /// The row loop of the master imports: a sheet without a Name column is refused, a row without a name is
        /// reported failed, and saveRow saves each named row, giving null when saved or the text its row is
        /// reported failed with. The masters made are not in the lists GetID keeps; they are read afresh next time.
        /// </summary>
        private static LANRERIAServiceRetObject ImportNamedRows(APIExtendedData apiData, object rows, ref int success_count, DataTable dtFailed, Func<dynamic, string, string> saveRow)
        {
            dynamic import_dynamic_object = rows;
            Newtonsoft.Json.Linq.JObject first = import_dynamic_object[0] as Newtonsoft.Json.Linq.JObject;
            if (first == null || first.Property("Name", StringComparison.OrdinalIgnoreCase) == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Invalid_Param, "Name column not define");
            }
            for (int iIndex = 0; iIndex < import_dynamic_object.Count; iIndex++)
            {
                string name = GetDynamicValue(import_dynamic_object[iIndex], "Name");
                if (string.IsNullOrWhiteSpace(name))
                {
                    LANRERIAWebGenericFunction.AddInFail(dtFailed, iIndex, "", "Name cannot be left blank");
                    continue;
                }
                string strErrorInfo = saveRow(import_dynamic_object[iIndex], name);
                if (strErrorInfo != null)
                {
                    LANRERIAWebGenericFunction.AddInFail(dtFailed, iIndex, name, strErrorInfo);
                    continue;
                }
                success_count++;
            }
            if (dicSupportData != null) dicSupportData.Remove(apiData.company_id);
            return new LANRERIAServiceRetObject(LANRERIAServiceError.NoError, "");
        }

        internal static LANRERIAServiceRetObject Import_SubItemMaster(APIExtendedData apiData, LANRERIAMenuMaster master_type, dynamic rows, ref int success_count, DataTable dtFailed) { return ImportMasterRows(apiData, master_type, rows, ref success_count, dtFailed); }
        internal static LANRERIAServiceRetObject Import_ServiceActivityMaster(APIExtendedData apiData, LANRERIAMenuMaster master_type, dynamic rows, ref int success_count, DataTable dtFailed) { return ImportMasterRows(apiData, master_type, rows, ref success_count, dtFailed); }
        internal static LANRERIAServiceRetObject Import_HSNCodeMaster(APIExtendedData apiData, LANRERIAMenuMaster master_type, dynamic rows, ref int success_count, DataTable dtFailed) { return ImportMasterRows(apiData, master_type, rows, ref success_count, dtFailed); }
        internal static LANRERIAServiceRetObject Import_HRCommonMaster(APIExtendedData apiData, LANRERIAMenuMaster master_type, dynamic rows, ref int success_count, DataTable dtFailed) { return ImportMasterRows(apiData, master_type, rows, ref success_count, dtFailed); }
        internal static LANRERIAServiceRetObject Import_GarCommonMaster(APIExtendedData apiData, LANRERIAMenuMaster master_type, dynamic rows, ref int success_count, DataTable dtFailed) { return ImportMasterRows(apiData, master_type, rows, ref success_count, dtFailed); }
        internal static LANRERIAServiceRetObject Import_UserMaster(APIExtendedData apiData, LANRERIAMenuMaster master_type, dynamic rows, ref int success_count, DataTable dtFailed) { return ImportMasterRows(apiData, master_type, rows, ref success_count, dtFailed); }
        internal static LANRERIAServiceRetObject Import_PrintingPressMaster(APIExtendedData apiData, LANRERIAMenuMaster master_type, dynamic rows, ref int success_count, DataTable dtFailed) { return ImportMasterRows(apiData, master_type, rows, ref success_count, dtFailed); }

        /// <summary>
        /// Imports master rows through the master's own save, as the master's configuration screen saves one: each
        /// row's Name (required) and Code (numbered by the master numbering where blank) go into a new info of the
        /// master type (SetNewMasterCommonInfo), and save fills what else the master takes (its parent from the row's
        /// Under, by name or code) and saves it. A row the master's checks refuse is reported failed with their message.
        /// </summary>
        private static LANRERIAServiceRetObject ImportOwnMasterRows<T>(APIExtendedData apiData, LANRERIAMenuMaster masterType, object rows, ref int success_count, DataTable dtFailed,
            Func<T, LANRERIAWebMasterCommonInfo> commonInfo, Func<T, string, LANRERIAServiceRetObject> save) where T : new()
        {
            return ImportNamedRows(apiData, rows, ref success_count, dtFailed, (row, name) =>
            {
                T info = new T();
                LANRERIAWebMasterCommonInfo CommonInfo = commonInfo(info);
                SetNewMasterCommonInfo(CommonInfo, name, row);
                CommonInfo.MasterType = masterType;
                LANRERIAServiceRetObject retObject = save(info, GetDynamicValue(row, "Under"));
                if (retObject == null || retObject.ReturnCode != LANRERIAServiceError.NoError)
                {
                    return retObject == null ? "Error" : retObject.Message ?? "";
                }
                return null;
            });
        }

        /// <summary>The ID of the master of the type named (or coded) under, as GetID finds or makes it; empty when under is blank.</summary>
        private static string GetParentID(APIExtendedData apiData, LANRERIAMenuMaster MasterType, string under)
        {
            string strErrorInfo;
            return GetID(apiData, MasterType, under, out strErrorInfo);
        }

        internal static LANRERIAServiceRetObject Import_RetailerMaster(APIExtendedData apiData, dynamic rows, ref int success_count, DataTable dtFailed)
        {
            return ImportOwnMasterRows<LANRERIAWebRetailerMasterInfo>(apiData, LANRERIAMenuMaster.BusinessPartnerConfig, (object)rows, ref success_count, dtFailed, info => info.CommonInfo,
                (info, under) => { info.Party.id = GetParentID(apiData, LANRERIAMenuMaster.Party, under); return FWSaveDisplayMasterFunction.SaveUpdate_RetailerMaster(apiData, info); });
        }

        internal static LANRERIAServiceRetObject Import_DivisionMaster(APIExtendedData apiData, LANRERIAMenuMaster master_type, dynamic rows, ref int success_count, DataTable dtFailed)
        {
            return ImportOwnMasterRows<LANRERIAWebDivisionMasterInfo>(apiData, LANRERIAMenuMaster.DivisionConfig, (object)rows, ref success_count, dtFailed, info => info.CommonInfo,
                (info, under) => FWSaveDisplayMasterFunction.SaveUpdate_Division(apiData, info));
        }

        internal static LANRERIAServiceRetObject Import_ESIDispensaryMaster(APIExtendedData apiData, LANRERIAMenuMaster master_type, dynamic rows, ref int success_count, DataTable dtFailed)
        {
            return ImportOwnMasterRows<LANRERIAWebESIDispensaryMasterInfo>(apiData, LANRERIAMenuMaster.ESIDispensaryConfig, (object)rows, ref success_count, dtFailed, info => info.CommonInfo,
                (info, under) => FWPayrollFunction.SaveUpdate_ESIDispensaryMaster(apiData, info));
        }

        internal static LANRERIAServiceRetObject Import_LeaveMaster(APIExtendedData apiData, LANRERIAMenuMaster master_type, dynamic rows, ref int success_count, DataTable dtFailed)
        {
            return ImportOwnMasterRows<LANRERIAWebLeaveMasterInfo>(apiData, LANRERIAMenuMaster.LeaveConfig, (object)rows, ref success_count, dtFailed, info => info.CommonInfo,
                (info, under) => FWPayrollFunction.SaveUpdate_LeaveMaster(apiData, info));
        }

        internal static LANRERIAServiceRetObject Import_LoanSchemes(APIExtendedData apiData, LANRERIAMenuMaster master_type, dynamic rows, ref int success_count, DataTable dtFailed)
        {
            return ImportOwnMasterRows<LANRERIAWebLoanSchemesMasterInfo>(apiData, LANRERIAMenuMaster.LoanSchemeConfig, (object)rows, ref success_count, dtFailed, info => info.CommonInfo,
                (info, under) => FWPayrollFunction.SaveUpdate_LoanSchemes(apiData, info));
        }

        internal static LANRERIAServiceRetObject Import_ITDeductionMaster(APIExtendedData apiData, LANRERIAMenuMaster master_type, dynamic rows, ref int success_count, DataTable dtFailed)
        {
            return ImportOwnMasterRows<LANRERIAWebITDeductionMasterInfo>(apiData, LANRERIAMenuMaster.ITDeductionConfig, (object)rows, ref success_count, dtFailed, info => info.CommonInfo,
                (info, under) => FWPayrollFunction.SaveUpdate_ITDeductionMaster(apiData, info));
        }

        internal static LANRERIAServiceRetObject Import_TenderTypeMaster(APIExtendedData apiData, LANRERIAMenuMaster master_type, dynamic rows, ref int success_count, DataTable dtFailed)
        {
            return ImportOwnMasterRows<LANRERIAWebTenderTypeMasterInfo>(apiData, LANRERIAMenuMaster.TenderTypeConfig, (object)rows, ref success_count, dtFailed, info => info.CommonInfo,
                (info, under) => FWSaveDisplayMasterFunction.SaveUpdate_TenderTypeMaster(apiData, info));
        }

        internal static LANRERIAServiceRetObject Import_EmployeeMaster(APIExtendedData apiData, LANRERIAMenuMaster master_type, dynamic rows, ref int success_count, DataTable dtFailed)
        {
            return ImportOwnMasterRows<LANRERIAWebEmployeeMasterInfo>(apiData, LANRERIAMenuMaster.EmployeeConfig, (object)rows, ref success_count, dtFailed, info => info.CommonInfo,
                (info, under) => FWPayrollFunction.SaveUpdate_EmployeeMaster(apiData, info));
        }

        internal static LANRERIAServiceRetObject Import_ItemGroupMaster(APIExtendedData apiData, LANRERIAMenuMaster master_type, dynamic rows, ref int success_count, DataTable dtFailed)
        {
            return ImportOwnMasterRows<LANRERIAWebItemGroup_SubGroupMasterInfo>(apiData, LANRERIAMenuMaster.ItemGroupConfig, (object)rows, ref success_count, dtFailed, info => info.CommonInfo,
                (info, under) => FWSaveDisplayMasterFunction.SaveUpdate_ItemGroup(apiData, info));
        }

        internal static LANRERIAServiceRetObject Import_ItemSubGroupMaster(APIExtendedData apiData, LANRERIAMenuMaster master_type, dynamic rows, ref int success_count, DataTable dtFailed)
        {
            return ImportOwnMasterRows<LANRERIAWebItemGroup_SubGroupMasterInfo>(apiData, LANRERIAMenuMaster.ItemSubGroupConfig, (object)rows, ref success_count, dtFailed, info => info.CommonInfo,
                (info, under) => { info.MainGroup.id = GetParentID(apiData, LANRERIAMenuMaster.ItemGroup, under); return FWSaveDisplayMasterFunction.SaveUpdate_ItemSubGroup(apiData, info); });
        }

        internal static LANRERIAServiceRetObject Import_CashDiscountMaster(APIExtendedData apiData, LANRERIAMenuMaster master_type, dynamic rows, ref int success_count, DataTable dtFailed)
        {
            // The save writes one row per slab (the list reads them): a row is saved with one empty slab.
            return ImportOwnMasterRows<LANRERIAWebCashDiscountMasterInfo>(apiData, LANRERIAMenuMaster.CashDiscountConfig, (object)rows, ref success_count, dtFailed, info => info.CommonInfo,
                (info, under) => { info.Code = info.CommonInfo.Code.CombineVoucherNumber; info.Detail.Add(new LANRERIAWebCashDiscountDetail()); return FWSaveDisplayMasterFunction.SaveUpdate_CashDiscountMaster(apiData, info); });
        }

        internal static LANRERIAServiceRetObject Import_BankMaster(APIExtendedData apiData, LANRERIAMenuMaster master_type, dynamic rows, ref int success_count, DataTable dtFailed)
        {
            return ImportOwnMasterRows<LANRERIAWebReferenceBankMasterInfo>(apiData, LANRERIAMenuMaster.ReferenceBankConfig, (object)rows, ref success_count, dtFailed, info => info.CommonInfo,
                (info, under) => FWSaveDisplayMasterFunction.SaveUpdate_ReferenceBank(apiData, info));
        }

        internal static LANRERIAServiceRetObject Import_CurrencyMaster(APIExtendedData apiData, LANRERIAMenuMaster master_type, dynamic rows, ref int success_count, DataTable dtFailed)
        {
            return ImportOwnMasterRows<LANRERIAWebCurrencyMasterInfo>(apiData, LANRERIAMenuMaster.CurrencyConfig, (object)rows, ref success_count, dtFailed, info => info.CommonInfo,
                (info, under) => FWSaveDisplayMasterFunction.SaveUpdate_Currency(apiData, info));
        }

        internal static LANRERIAServiceRetObject Import_GSTTaxCodeMaster(APIExtendedData apiData, LANRERIAMenuMaster master_type, dynamic rows, ref int success_count, DataTable dtFailed)
        {
            return ImportOwnMasterRows<LANRERIAWebTaxCodeMasterInfo>(apiData, LANRERIAMenuMaster.TaxCodeConfig, (object)rows, ref success_count, dtFailed, info => info.CommonInfo,
                (info, under) => FWSaveDisplayMasterFunction.SaveUpdate_TaxCode(apiData, info));
        }

        /// <summary>
        /// Territories and areas go through their own saves (MstTerritory; PayMstCommon, as the payroll masters); the
        /// other types, which the program keeps in MstCommon, are saved as single-line masters.
        /// </summary>
        internal static LANRERIAServiceRetObject Import_CommonMaster(APIExtendedData apiData, LANRERIAMenuMaster master_type, dynamic rows, ref int success_count, DataTable dtFailed)
        {
            if (master_type == LANRERIAMenuMaster.Territory)
            {
                return ImportOwnMasterRows<LANRERIAWebTerritoryMasterInfo>(apiData, LANRERIAMenuMaster.TerritoryConfig, (object)rows, ref success_count, dtFailed, info => info.CommonInfo,
                    (info, under) => { info.Parent.id = GetParentID(apiData, LANRERIAMenuMaster.Territory, under); return FWSaveDisplayMasterFunction.SaveUpdate_Territory(apiData, info); });
            }
            if (master_type == LANRERIAMenuMaster.Area)
            {
                return Import_PayCommonMaster(apiData, master_type, (object)rows, ref success_count, dtFailed);
            }
            return ImportMasterRows(apiData, master_type, rows, ref success_count, dtFailed);
        }

        internal static LANRERIAServiceRetObject Import_PayCommonMaster(APIExtendedData apiData, LANRERIAMenuMaster master_type, dynamic rows, ref int success_count, DataTable dtFailed)
        {
            return ImportOwnMasterRows<LANRERIAWebPayCommonMasterInfo>(apiData, master_type, (object)rows, ref success_count, dtFailed, info => info.CommonInfo,
                (info, under) => { info.Parent.id = GetParentID(apiData, master_type, under); return FWPayrollFunction.SaveUpdate_PayCommonMaster(apiData, info); });
        }

        internal static LANRERIAServiceRetObject Import_SubLedger(APIExtendedData apiData, LANRERIAMenuMaster master_type, dynamic rows, ref int success_count, DataTable dtFailed)
        {
            return ImportOwnMasterRows<LANRERIAWebSubLedgerMasterInfo>(apiData, LANRERIAMenuMaster.SubLedgerConfig, (object)rows, ref success_count, dtFailed,
                info => { info.lstDetail.Add(new LANRERIAWebSubLedgerMasterInfo.LANRERIAWebSubLedgerMasterDetailInfo()); return info.lstDetail[0].CommonInfo; },
                (info, under) => { info.LedgerID = GetParentID(apiData, LANRERIAMenuMaster.GL, under); return FWSaveDisplayMasterFunction.SaveUpdate_SubLedger(apiData, info); });
        }

        internal static LANRERIAServiceRetObject Import_ProjectMaster(APIExtendedData apiData, LANRERIAMenuMaster master_type, dynamic rows, ref int success_count, DataTable dtFailed)
        {
            return ImportOwnMasterRows<LANRERIAWebProjectMasterInfo>(apiData, LANRERIAMenuMaster.ProjectConfig, (object)rows, ref success_count, dtFailed, info => info.CommonInfo,
                (info, under) => { info.ProjectGroup.id = GetParentID(apiData, LANRERIAMenuMaster.ProjectGroup, under); return FWBusinessVerticleFunction.SaveUpdate_ProjectMaster(apiData, info); });
        }

        internal static LANRERIAServiceRetObject Import_ProjectGroup(APIExtendedData apiData, LANRERIAMenuMaster master_type, dynamic rows, ref int success_count, DataTable dtFailed)
        {
            return ImportOwnMasterRows<LANRERIAWebProjectGroupMasterInfo>(apiData, master_type, (object)rows, ref success_count, dtFailed, info => info.CommonInfo,
                (info, under) => FWBusinessVerticleFunction.SaveUpdate_ProjectGroupMaster(apiData, info));
        }

        internal static LANRERIAServiceRetObject Import_SubPartyMaster(APIExtendedData apiData, LANRERIAMenuMaster master_type, dynamic rows, ref int success_count, DataTable dtFailed)
        {
            return ImportOwnMasterRows<LANRERIAWebBusinessPartnerSubMasterInfo>(apiData, LANRERIAMenuMaster.ShipToAddressConfig, (object)rows, ref success_count, dtFailed,
                info => { info.lstDetail.Add(new LANRERIAWebBusinessPartnerSubMasterInfo.LANRERIAWebBusinessPartnerSubMasterDetailInfo()); return info.lstDetail[0].CommonInfo; },
                (info, under) => { info.PartyID = GetParentID(apiData, LANRERIAMenuMaster.Party, under); return FWSaveDisplayMasterFunction.SaveUpdate_BusinessPartnerSub(apiData, info); });
        }

        internal static LANRERIAServiceRetObject Import_SalesTeamMaster(APIExtendedData apiData, LANRERIAMenuMaster master_type, dynamic rows, ref int success_count, DataTable dtFailed)
        {
            return ImportOwnMasterRows<LANRERIAWebSalesTeamMasterInfo>(apiData, LANRERIAMenuMaster.SalesTeamConfig, (object)rows, ref success_count, dtFailed, info => info.CommonInfo,
                (info, under) => { info.ReportingTo.id = GetParentID(apiData, LANRERIAMenuMaster.SalesTeam, under); return FWSaveDisplayMasterFunction.SaveUpdate_SalesTeam(apiData, info); });
        }

        internal static LANRERIAServiceRetObject Import_BranchMaster(APIExtendedData apiData, LANRERIAMenuMaster master_type, dynamic rows, ref int success_count, DataTable dtFailed)
        {
            return ImportOwnMasterRows<LANRERIAWebBranchWarehouseMasterInfo>(apiData, LANRERIAMenuMaster.BranchMaster, (object)rows, ref success_count, dtFailed, info => info.CommonInfo,
                (info, under) => FWSaveDisplayMasterFunction.SaveUpdate_BranchWarehouse(apiData, info));
        }
        #endregion

        /// <summary>
        /// A new master's common fields from a sheet row of the master imports: a new ID, the name,
        /// and the Code typed in the sheet as a manually numbered master's code.
        /// </summary>
        private static void SetNewMasterCommonInfo(LANRERIAWebMasterCommonInfo CommonInfo, string name, dynamic row)
        {
            CommonInfo.ID = Guid.NewGuid().ToString();
            CommonInfo.NewMode = true;
            CommonInfo.Name = name;
            CommonInfo.Code.CombineVoucherNumber = CommonInfo.Code.DirectAlphaNumericNumber = GetDynamicValue(row, "Code");
        }

        #region "Items"

        /// <summary>
        /// Imports item rows through the item master's own save (as the item configuration screen saves one): each
        /// row's Name (required), Code (numbered by the master numbering where blank) and Under (the item's sub-group,
        /// by name or code). A row the item's checks refuse is reported failed with their message.
        /// </summary>
        internal static LANRERIAServiceRetObject Import_ItemMaster(APIExtendedData apiData, LANRERIAMenuMaster master_type, dynamic import_dynamic_object, ref int success_count, DataTable dtFailed)
        {
            return ImportNamedRows(apiData, (object)import_dynamic_object, ref success_count, dtFailed, (row, name) =>
            {
                string strErrorInfo;
                LANRERIAWebItemMasterInfo info = new LANRERIAWebItemMasterInfo();
                SetNewMasterCommonInfo(info.CommonInfo, name, row);
                info.CommonInfo.MasterType = LANRERIAMenuMaster.ItemConfig;
                info.SubGroup.id = GetID(apiData, LANRERIAMenuMaster.ItemSubGroup, GetDynamicValue(row, "Under"), out strErrorInfo);
                LANRERIAServiceRetObject retObject = FWSaveDisplayMasterFunction.SaveUpdate_Item(apiData, info);
                if (retObject == null || retObject.ReturnCode != LANRERIAServiceError.NoError)
                {
                    return retObject == null ? "Error" : retObject.Message ?? "";
                }
                return null;
            });
        }
        #endregion

        #region "Ledgers"

        /// <summary>
        /// Imports general ledger rows through the ledger master's own save (as the ledger configuration screen
        /// saves one): each row's Name (required), Code (numbered by the master numbering where blank) and Under
        /// (the ledger group, by name or code). A row the ledger's checks refuse is reported failed with their message.
        /// </summary>
        internal static LANRERIAServiceRetObject Import_GeneralLedger(APIExtendedData apiData, LANRERIAMenuMaster master_type, dynamic import_dynamic_object, ref int success_count, DataTable dtFailed)
        {
            return ImportNamedRows(apiData, (object)import_dynamic_object, ref success_count, dtFailed, (row, name) =>
            {
                string strErrorInfo;
                LANRERIAWebLedgerMasterInfo info = new LANRERIAWebLedgerMasterInfo();
                SetNewMasterCommonInfo(info.CommonInfo, name, row);
                info.CommonInfo.MasterType = LANRERIAMenuMaster.LedgerConfig;
                info.UnderGroup.id = GetID(apiData, LANRERIAMenuMaster.LedgerGroup, GetDynamicValue(row, "Under"), out strErrorInfo);
                LANRERIAServiceRetObject retObject = FWSaveDisplayMasterFunction.SaveUpdate_Ledger(apiData, info);
                // The ledger save answers a failed setup read or an exception with NoError and the error text.
                if (retObject == null || retObject.ReturnCode != LANRERIAServiceError.NoError || !string.IsNullOrWhiteSpace(retObject.Message))
                {
                    return retObject == null ? "Error" : retObject.Message ?? "";
                }
                return null;
            });
        }
        #endregion

        #region "Business partners"

        /// <summary>
        /// Imports business partner rows through the partner master's own save: each row's Name (required), Code
        /// (numbered by the master numbering where blank), Address1, City, State, PIN, Phone, Email and GL (the
        /// partner's ledger, by name or code), saved as business partners (the save's BusinessPartner master). A row
        /// the partner's checks refuse is reported failed with their message.
        /// </summary>
        internal static LANRERIAServiceRetObject Import_BusinessPartnerMaster(APIExtendedData apiData, LANRERIAMenuMaster master_type, dynamic import_dynamic_object, ref int success_count, DataTable dtFailed)
        {
            return ImportNamedRows(apiData, (object)import_dynamic_object, ref success_count, dtFailed, (row, name) =>
            {
                string strErrorInfo;
                LANRERIAWebBusinessPartnerMasterInfo info = new LANRERIAWebBusinessPartnerMasterInfo();
                SetNewMasterCommonInfo(info.CommonInfo, name, row);
                info.Basic.Address.Address1 = GetDynamicValue(row, "Address1");
                info.Basic.Address.City.id = GetID(apiData, LANRERIAMenuMaster.City, GetDynamicValue(row, "City"), out strErrorInfo);
                info.Basic.Address.State.id = GetID(apiData, LANRERIAMenuMaster.State, GetDynamicValue(row, "State"), out strErrorInfo);
                info.Basic.Address.PIN = GetDynamicValue(row, "PIN");
                info.Basic.Address.Phone = GetDynamicValue(row, "Phone");
                info.Basic.Address.Email = GetDynamicValue(row, "Email");
                info.GL.id = GetID(apiData, LANRERIAMenuMaster.GL, GetDynamicValue(row, "GL"), out strErrorInfo);
                LANRERIAServiceRetObject retObject = FWSaveDisplayMasterFunction.SaveUpdate_BusinessPartner(apiData, info);
                if (retObject == null || retObject.ReturnCode != LANRERIAServiceError.NoError)
                {
                    return retObject == null ? "Error" : retObject.Message ?? "";
                }
                return null;
            });
        }
        #endregion

        #region "Opening stock"

        /// <summary>
        /// Imports opening stock rows: each row's Item (required, found by name or code), Branch, Warehouse, Unit,
        /// Qty, Rate, Date (the financial year's start where blank) and Remark. The rows of one branch and
        /// warehouse make one opening stock voucher (VType OpeningStock), whose lines are received into stock
        /// at their rate; each voucher saved counts once.
        /// </summary>
        internal static LANRERIAServiceRetObject Import_OpeningStock(APIExtendedData apiData, LANRERIAMenuMaster master_type, dynamic import_dynamic_object, ref int success_count, DataTable dtFailed)
        {
            Newtonsoft.Json.Linq.JObject first = import_dynamic_object[0] as Newtonsoft.Json.Linq.JObject;
            if (first == null || first.Property("Item", StringComparison.OrdinalIgnoreCase) == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Invalid_Param, "Item column not define");
            }
            string strErrorInfo;
            Dictionary<string, LANRERIAWebMaterialReceiptIssueInfo> dicStock = new Dictionary<string, LANRERIAWebMaterialReceiptIssueInfo>();
            for (int iIndex = 0; iIndex < import_dynamic_object.Count; iIndex++)
            {
                dynamic row = import_dynamic_object[iIndex];
                string item = GetDynamicValue(row, "Item");
                if (string.IsNullOrWhiteSpace(item))
                {
                    LANRERIAWebGenericFunction.AddInFail(dtFailed, iIndex, "", "Item cannot be left blank");
                    continue;
                }
                LANRERIAWebDocItemMaterialDetail line = new LANRERIAWebDocItemMaterialDetail();
                line.Item.id = GetID(apiData, LANRERIAMenuMaster.Item, item, out strErrorInfo);
                if (!LANRERIAValidateData.IsValidGUID(line.Item.id))
                {
                    LANRERIAWebGenericFunction.AddInFail(dtFailed, iIndex, item, "Item Not Proper");
                    continue;
                }
                string branchID = GetID(apiData, LANRERIAMenuMaster.Branch, GetDynamicValue(row, "Branch"), out strErrorInfo);
                string godownID = GetID(apiData, LANRERIAMenuMaster.Godown, GetDynamicValue(row, "Warehouse"), out strErrorInfo);
                string key = branchID + "|" + godownID;
                if (!dicStock.ContainsKey(key))
                {
                    LANRERIAWebMaterialReceiptIssueInfo info = new LANRERIAWebMaterialReceiptIssueInfo();
                    info.CommonInfo.ID = Guid.NewGuid().ToString();
                    info.CommonInfo.VType = master_type;
                    info.CommonInfo.NewMode = true;
                    info.CommonInfo.Branch.id = branchID;
                    info.CommonInfo.Division.id = apiData.division_id;
                    string date = GetDynamicValue(row, "Date");
                    info.CommonInfo.VDate = LANRERIAConvert.ToDateTimeString(LANRERIAConvert.ToDateTimeFromString(string.IsNullOrWhiteSpace(date) ? apiData.fin_start_date : date));
                    info.CommonInfo.VoucherProcessVariables.IsStockUpdate = true;
                    info.Godown.id = godownID;
                    dicStock.Add(key, info);
                }
                line.ID = Guid.NewGuid().ToString();
                line.Godown.id = godownID;
                line.ReceiptIssue = LANRERIAReceiptIssue.Receipt;
                line.ItemUIProperty = LANRERIAWebGetItemInfo.DisplayItemUIProperty(apiData, master_type, line.Item.id, line.SubItem.id, out strErrorInfo);
                line.DocUnit.id = GetID(apiData, LANRERIAMenuMaster.Setup_Unit, GetDynamicValue(row, "Unit"), out strErrorInfo);
                line.DocQty = LANRERIAConvert.ToDouble(GetDynamicValue(row, "Qty"));
                line.StkQty = line.DocQty;
                line.Rate = LANRERIAConvert.ToDouble(GetDynamicValue(row, "Rate"));
                line.ItemCostPrice = line.Rate;
                line.Remark = GetDynamicValue(row, "Remark");
                dicStock[key].Detail.Add(line);
            }
            foreach (LANRERIAWebMaterialReceiptIssueInfo info in dicStock.Values)
            {
                List<SetDataInfo> lstSetData = new List<SetDataInfo>();
                LANRERIAServiceRetObject retObject = LANRERIAWebStockPosting.SaveStockPosting_MaterialReceiptIssue(apiData, info, lstSetData);
                if (retObject.ReturnCode == LANRERIAServiceError.NoError) retObject = LANRERIAWebDataUtility.SetData(apiData, lstSetData);
                if (retObject == null || retObject.ReturnCode != LANRERIAServiceError.NoError)
                {
                    LANRERIAWebGenericFunction.AddInFail(dtFailed, 1, info.CommonInfo.ID, retObject == null ? "Error" : retObject.Message);
                    continue;
                }
                success_count++;
            }
            return new LANRERIAServiceRetObject(LANRERIAServiceError.NoError, "");
        }
        #endregion

        #region "Documents from the dynamic rows"

        /// <summary>
        /// Saves one new document of the type per named row, as the receipt/issue and job booking
        /// importers do; rows without a name are reported as failed.
        /// </summary>
        private static LANRERIAServiceRetObject ImportDocumentRows(APIExtendedData apiData, LANRERIAMenuMaster master_type, dynamic import_dynamic_object, ref int success_count, DataTable dtFailed)
        {
            Newtonsoft.Json.Linq.JObject first = import_dynamic_object[0] as Newtonsoft.Json.Linq.JObject;
            if (first == null || first.Property("Name", StringComparison.OrdinalIgnoreCase) == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Invalid_Param, "Name column not define");
            }
            for (int iIndex = 0; iIndex < import_dynamic_object.Count; iIndex++)
            {
                string name = GetDynamicValue(import_dynamic_object[iIndex], "Name");
                if (string.IsNullOrWhiteSpace(name))
                {
                    LANRERIAWebGenericFunction.AddInFail(dtFailed, iIndex, "", "Name cannot be left blank");
                    continue;
                }
                LANRERIAWebInvoiceInfo data = new LANRERIAWebInvoiceInfo();
                data.SetDefaultValuesAndCleanData();
                data.CommonInfo.ID = Guid.NewGuid().ToString();
                data.CommonInfo.VType = master_type;
                data.CommonInfo.NewMode = true;
                LANRERIAServiceRetObject retObject = FWDataFunctions.SaveUpdate_Invoice(apiData, data, false, false, true, false);
                if (retObject == null || retObject.ReturnCode != LANRERIAServiceError.NoError)
                {
                    LANRERIAWebGenericFunction.AddInFail(dtFailed, iIndex, name, retObject == null ? "Error" : retObject.Message);
                    continue;
                }
                success_count++;
            }
            return new LANRERIAServiceRetObject(LANRERIAServiceError.NoError, "");
        }

        internal static LANRERIAServiceRetObject Import_SPJournalVoucher(APIExtendedData apiData, LANRERIAMenuMaster master_type, Dictionary<string, string> dicExcelColumnMapping, dynamic rows, ref int success_count, DataTable dtFailed) { return ImportDocumentRows(apiData, master_type, rows, ref success_count, dtFailed); }
        internal static LANRERIAServiceRetObject Import_ExpenseClaim(APIExtendedData apiData, LANRERIAMenuMaster master_type, Dictionary<string, string> dicExcelColumnMapping, dynamic rows, ref int success_count, DataTable dtFailed) { return ImportDocumentRows(apiData, master_type, rows, ref success_count, dtFailed); }
        internal static LANRERIAServiceRetObject Import_LeaveApplication(APIExtendedData apiData, LANRERIAMenuMaster master_type, Dictionary<string, string> dicExcelColumnMapping, dynamic rows, ref int success_count, DataTable dtFailed) { return ImportDocumentRows(apiData, master_type, rows, ref success_count, dtFailed); }
        internal static LANRERIAServiceRetObject Import_ServiceRepairReceiptIssue(APIExtendedData apiData, LANRERIAMenuMaster master_type, Dictionary<string, string> dicExcelColumnMapping, dynamic rows, ref int success_count, DataTable dtFailed) { return ImportDocumentRows(apiData, master_type, rows, ref success_count, dtFailed); }
        internal static LANRERIAServiceRetObject Import_TertiarySalesRegistration(APIExtendedData apiData, LANRERIAMenuMaster master_type, Dictionary<string, string> dicExcelColumnMapping, dynamic rows, ref int success_count, DataTable dtFailed) { return ImportDocumentRows(apiData, master_type, rows, ref success_count, dtFailed); }
        internal static LANRERIAServiceRetObject Import_WorkOrder(APIExtendedData apiData, LANRERIAMenuMaster master_type, Dictionary<string, string> dicExcelColumnMapping, dynamic rows, ref int success_count, DataTable dtFailed) { return ImportDocumentRows(apiData, master_type, rows, ref success_count, dtFailed); }
        #endregion
    }
}
