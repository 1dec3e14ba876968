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
    }
}
