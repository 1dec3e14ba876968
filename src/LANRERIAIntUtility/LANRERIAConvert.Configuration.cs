using System.Collections.Generic;
using System.Data;
using SyreZa;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// Conversions the configuration service uses: grid families, the menu behind a grid, and the
    /// menus a self-service login may open.
    /// </summary>
    public static partial class LANRERIAConvert
    {
        /// <summary>
        /// Item-wise mappings post per item (group); Inventory and None use the company division accounts.
        /// </summary>
        public static bool IsItemWiseGLMapping(LANRERIALedgerMappingBasedOn mappingBasedOn)
        {
            return mappingBasedOn == LANRERIALedgerMappingBasedOn.ItemGroup || mappingBasedOn == LANRERIALedgerMappingBasedOn.Item;
        }

        /// <summary>
        /// The family a document grid belongs to: item grids of sales and purchase documents, the
        /// material grids of a BOM, and the ledger grids of vouchers.
        /// </summary>
        public static FCAUIMainGridType GetMainGridType(FCAUIGrid gridType)
        {
            switch (gridType)
            {
                case FCAUIGrid.PO:
                case FCAUIGrid.ItemSelection:
                case FCAUIGrid.Grid_Sales:
                case FCAUIGrid.Grid_SalesChallan:
                case FCAUIGrid.Grid_SalesReturn:
                case FCAUIGrid.OrderSchedule:
                case FCAUIGrid.OtherOrderSchedule:
                    return FCAUIMainGridType.grid_Item;
                case FCAUIGrid.Grid_Bom:
                case FCAUIGrid.Grid_BomHistory:
                    return FCAUIMainGridType.grid_ItemMaterial;
                case FCAUIGrid.Ledger:
                case FCAUIGrid.Grid_TaxCode_Provisional:
                    return FCAUIMainGridType.grid_Finance;
                default:
                    return FCAUIMainGridType.None;
            }
        }

        /// <summary>
        /// The item or ledger grid a document shows (the inverse of GetMenuFromGridType); None when the
        /// document has no configurable grid.
        /// </summary>
        public static FCAUIGrid GetGridType(LANRERIAMenuMaster documentType)
        {
            switch (documentType)
            {
                case LANRERIAMenuMaster.PurchaseOrder:
                    return FCAUIGrid.PO;
                case LANRERIAMenuMaster.Sales:
                case LANRERIAMenuMaster.SalesOrder:
                    return FCAUIGrid.Grid_Sales;
                case LANRERIAMenuMaster.SalesChallan:
                case LANRERIAMenuMaster.DeliveryChallan:
                    return FCAUIGrid.Grid_SalesChallan;
                case LANRERIAMenuMaster.SalesReturn:
                    return FCAUIGrid.Grid_SalesReturn;
                case LANRERIAMenuMaster.BOM:
                case LANRERIAMenuMaster.BillOfMaterial:
                    return FCAUIGrid.Grid_Bom;
                case LANRERIAMenuMaster.Journal:
                    return FCAUIGrid.Ledger;
                default:
                    return FCAUIGrid.None;
            }
        }

        /// <summary>
        /// The document whose setup shapes a grid when the caller names none.
        /// </summary>
        public static LANRERIAMenuMaster GetMenuFromGridType(FCAUIGrid gridType)
        {
            switch (gridType)
            {
                case FCAUIGrid.PO:
                    return LANRERIAMenuMaster.PurchaseOrder;
                case FCAUIGrid.Grid_Sales:
                case FCAUIGrid.ItemSelection:
                    return LANRERIAMenuMaster.Sales;
                case FCAUIGrid.Grid_SalesChallan:
                    return LANRERIAMenuMaster.SalesChallan;
                case FCAUIGrid.Grid_SalesReturn:
                    return LANRERIAMenuMaster.SalesReturn;
                case FCAUIGrid.OrderSchedule:
                case FCAUIGrid.OtherOrderSchedule:
                    return LANRERIAMenuMaster.SalesOrder;
                case FCAUIGrid.Grid_Bom:
                case FCAUIGrid.Grid_BomHistory:
                    return LANRERIAMenuMaster.BOM;
                case FCAUIGrid.Ledger:
                case FCAUIGrid.Grid_TaxCode_Provisional:
                    return LANRERIAMenuMaster.Journal;
                default:
                    return LANRERIAMenuMaster.None;
            }
        }

        /// <summary>
        /// The menus a customer, vendor or employee self-service login may open: the ObjectMaster rows
        /// flagged for that login type (LTypeCustomer, LTypeVendor, LTypeEmp); any other user type
        /// gets the rows flagged LTypeUser.
        /// </summary>
        public static List<LANRERIAMenuMaster> GetMenuApplicableListForCVEss(LANRERIAServiceUserType userType)
        {
            string column;
            switch (userType)
            {
                case LANRERIAServiceUserType.Customer:
                    column = "LTypeCustomer";
                    break;
                case LANRERIAServiceUserType.Vendor:
                    column = "LTypeVendor";
                    break;
                case LANRERIAServiceUserType.Employee:
                    column = "LTypeEmp";
                    break;
                default:
                    column = "LTypeUser";
                    break;
            }

            List<LANRERIAMenuMaster> menus = new List<LANRERIAMenuMaster>();
            string strErrorInfo;
            DataSet ds = FWDataFunctions.GetMiscData("Select ID From ObjectMaster Where " + column + " = 1 Order By ID", LANRERIAWebServerConfiguration.GetCompanyDBName(), out strErrorInfo, true);
            if (string.IsNullOrWhiteSpace(strErrorInfo) && !LANRERIAValidateData.IsNotValidDataSet(ds))
            {
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    menus.Add((LANRERIAMenuMaster)ToInt32(dr["ID"]));
                }
            }
            return menus;
        }

        /// <summary>
        /// The kind of input a document control takes: the date controls are dates, every other
        /// control is text or a number (the default kind).
        /// </summary>
        public static LANRERIAControlType GetControlType(LANRERIAControlNames controlName)
        {
            switch (controlName)
            {
                case LANRERIAControlNames.Date:
                case LANRERIAControlNames.VisitDate:
                case LANRERIAControlNames.DueDate:
                case LANRERIAControlNames.ChequeDate:
                case LANRERIAControlNames.ReferenceDate:
                    return LANRERIAControlType.Date;
                default:
                    return default(LANRERIAControlType);
            }
        }
            /// <summary>
        /// The viewer screen a report opens in for its view client type (as the report designer
        /// saves it: pivot, tree, document, Gantt, else the plain report viewer).
        /// </summary>
        public static string GetReportViewerUIName(LANRERIADataReportViewClientType viewClientType)
        {
            switch (viewClientType)
            {
                case LANRERIADataReportViewClientType.LANRERIAPivot:
                    return "PivotReportViewer";
                case LANRERIADataReportViewClientType.LANRERIATreeList:
                    return "TreeReportViewer";
                case LANRERIADataReportViewClientType.DXDocumentFormat:
                    return "DocReportViewer";
                case LANRERIADataReportViewClientType.Gantt:
                case LANRERIADataReportViewClientType.SyncfusionWebGantt:
                    return "GanttReportViewer";
                default:
                    return "ReportViewer";
            }
        }

        /// <summary>
        /// The document whose user-defined fields a document uses: its own.
        /// </summary>
        public static LANRERIAMenuMaster GetDocumentUDFBasedOnMenuItem(LANRERIAMenuMaster documentType)
        {
            return documentType;
        }

        /// <summary>
        /// The item categories a document is restricted to: the comma-separated category numbers of
        /// its RestrictItemCategory setting (none when the setting is empty).
        /// </summary>
        public static List<LANRERIAItemMasterCategory> GetItemMasterCategoryForDocument(LANRERIAMenuMaster documentType, string value)
        {
            List<LANRERIAItemMasterCategory> categories = new List<LANRERIAItemMasterCategory>();
            foreach (string part in (value ?? string.Empty).Split(new[] { ',', '|', ';' }, System.StringSplitOptions.RemoveEmptyEntries))
            {
                int category;
                if (int.TryParse(part.Trim(), out category) && !categories.Contains((LANRERIAItemMasterCategory)category))
                {
                    categories.Add((LANRERIAItemMasterCategory)category);
                }
            }
            return categories;
        }

        /// <summary>
        /// The master list an attribute based on a document base looks its values up in: the
        /// department, section, employee, project and brand masters; any other base has no list.
        /// </summary>
        public static LANRERIAMasterListType_SubType GetListTypeForDocumentType(LANRERIADocumentBased documentBased)
        {
            switch (documentBased)
            {
                case LANRERIADocumentBased.DEPARTMENT:
                    return new LANRERIAMasterListType_SubType(LANRERIAMasterListType.MLT_Department, LANRERIAMasterListSubType.None);
                case LANRERIADocumentBased.DEPTSECTION:
                    return new LANRERIAMasterListType_SubType(LANRERIAMasterListType.MLT_DepartmentSection, LANRERIAMasterListSubType.None);
                case LANRERIADocumentBased.EMPLOYEE:
                    return new LANRERIAMasterListType_SubType(LANRERIAMasterListType.Employee, LANRERIAMasterListSubType.None);
                case LANRERIADocumentBased.PROJECT:
                    return new LANRERIAMasterListType_SubType(LANRERIAMasterListType.Project, LANRERIAMasterListSubType.None);
                case LANRERIADocumentBased.Brand:
                    return new LANRERIAMasterListType_SubType(LANRERIAMasterListType.Brand, LANRERIAMasterListSubType.None);
                default:
                    return new LANRERIAMasterListType_SubType();
            }
        }
    }
}
