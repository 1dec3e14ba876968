/*
 * Builds the list of common attributes that link a ledger posting line to an item grid row. It
 * first resolves the ledger, the company division setup and the item master through
 * LANRERIAWebServiceStaticData, and returns null if a lookup fails or a required id is empty. When
 * the ledger links to employees, it adds an employee entry at ledger index 11. For each applicable
 * ledger attribute from 1 to 10, it takes the value from the row's item attributes, the item's
 * brand or the row's linked parent voucher. Each call writes into the same strErrorInfo, so its
 * final text comes from the last call made.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MySql.Data.MySqlClient;
using System.ServiceModel;
using LANRERIAIntUtility;
using System.Reflection.Emit;
using System.Web;
using System.Data.SqlClient;
using System.ServiceModel.Web;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

namespace SyreZa
{
    internal static partial class LANRERIAWebFinancialPosting
    {        
        /// <summary>
        /// Null means a lookup failed or an id was missing, while an empty list means no attribute
        /// applied. ItemGridRow is dynamic, so GetAttributeValue and LinkageInfo are resolved at
        /// run time.
        /// </summary>
        static List<LANRERIAApplicationClass.CommonAttribute> GetCommonAttributeList(APIExtendedData apiData, LANRERIAMenuMaster VType, Guid LedgerID, Guid ItemID, dynamic ItemGridRow, out string strErrorInfo, IDName Employee = null)
        {
            strErrorInfo = string.Empty;

            // Both ids are required, and an empty one yields null before any lookup is made.
            if (LedgerID == Guid.Empty || ItemID == Guid.Empty)
            {
                return null;
            }

            LANRERIAWebLedgerMasterInfo objLANRERIAWebLedgerMasterInfo = LANRERIAWebServiceStaticData.GetLedgerMasterInfo(apiData, LANRERIAConvert.ToString(LedgerID), out strErrorInfo);
            if (objLANRERIAWebLedgerMasterInfo == null)
            {
                return null;
            }

            // Unlike the other lookups, failure here is detected from the error text rather than
            // from a null result.
            FCANCompanyDivisionSetup FCANDivisionSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strErrorInfo);
            if (!String.IsNullOrWhiteSpace(strErrorInfo))
            {
                return null;
            }

            List<LANRERIAApplicationClass.CommonAttribute> commonAttributeList = new List<LANRERIAApplicationClass.CommonAttribute>();
            LANRERIAApplicationClass.CommonAttribute attribute = null;

            LANRERIAWebItemMasterInfo objLANRERIAWebItemMasterInfo = LANRERIAWebServiceStaticData.GetItemMasterInfo(apiData, LANRERIAConvert.ToString(ItemID), out strErrorInfo);
            if (objLANRERIAWebItemMasterInfo == null)
            {
                return null;
            }
            // The division setup decides whether the sub-detail attribute setup is keyed by the
            // item itself or by its sub-group; at Item level the ItemID is used directly.
            Guid subGroupOrItemId = LANRERIAConvert.ToGuid(FCANDivisionSetup.Inventory.SetItemSubDetailAttributeAtLevel == LANRERIAItemPropertyAtLevel.Item ? ((object)ItemID) : (objLANRERIAWebItemMasterInfo.SubGroup.id));
            // Without an item or sub-group id no sub-detail setup can be found, so the whole list
            // is abandoned.
            if (subGroupOrItemId == Guid.Empty)
            {
                return null;
            }

            if (objLANRERIAWebLedgerMasterInfo.LinkWithEmployee)
            {
                // An employee passed in with a non-empty id takes precedence. Otherwise the
                // employee is read from the grid row attribute that the sub-detail setup assigns
                // to the ledger master document.
                if (Employee != null && LANRERIAConvert.ToGuid(Employee.id) != Guid.Empty)
                {
                    attribute = new LANRERIAApplicationClass.CommonAttribute();
                    // Index 11 lies outside the 1 to 10 range of the loop below, so the employee
                    // entry cannot clash with a regular ledger attribute.
                    attribute.LedgerAttributeIndex = 11;
                    attribute.ItemAttributeIndex = 0;
                    attribute.AttributeName = Employee.name;
                    attribute.AttributeID = LANRERIAConvert.ToGuid(Employee.id);
                    commonAttributeList.Add(attribute);
                }
                else
                {
                    List<LANRERIAWebItemSubDetailAttributeSetupInfo> objItemSubDetailAttributeSetupInfoList = FWConfigurationFunction.Display_ItemSubDetailAttributeSetup(apiData, subGroupOrItemId.ToString(), ((int)LANRERIAMenuMaster.frmLedgerMaster).ToString(), 0 , out strErrorInfo);
                    if (objItemSubDetailAttributeSetupInfoList != null && objItemSubDetailAttributeSetupInfoList.Count > 0)
                    {
                        // Only the first setup entry's Sequence is used, as the position of the
                        // attribute value within the grid row.
                        int index = objItemSubDetailAttributeSetupInfoList[0].Sequence;
                        attribute = new LANRERIAApplicationClass.CommonAttribute();
                        attribute.LedgerAttributeIndex = 11;
                        attribute.ItemAttributeIndex = index;
                        attribute.AttributeName = ItemGridRow.GetAttributeValue(index).name;
                        attribute.AttributeID = LANRERIAConvert.ToGuid(ItemGridRow.GetAttributeValue(index).id);
                        commonAttributeList.Add(attribute);
                    }
                }
            }

            LANRERIAMenuMaster tempMenuMaster = LANRERIAMenuMaster.None;

            // The parent document is looked up only for linked rows; otherwise tempMenuMaster
            // stays None and matches no document type below.
            if (ItemGridRow.LinkageInfo != null)
            {
                tempMenuMaster = LANRERIAWebGenericUtility.GetParentDocument(apiData, VType, LANRERIAMenuMaster.None, out strErrorInfo);
            }

            // These three parent documents are treated as sales invoices, so a GL attribute set up
            // against sales invoices matches rows linked to any of them.
            if (tempMenuMaster == LANRERIAMenuMaster.frmCounterSales || tempMenuMaster == LANRERIAMenuMaster.frmCashCollection || tempMenuMaster == LANRERIAMenuMaster.frmSalesBill)
            {
                tempMenuMaster = LANRERIAMenuMaster.frmSalesInvoice;
            }

            // Ledger indexes are 1-based while AttributeApplicable is 0-based, hence index - 1.
            for (int index = 1; index <= 10; ++index)
            {
                if (!objLANRERIAWebLedgerMasterInfo.AttributeApplicable[index - 1])
                {
                    continue;
                }

                List<LANRERIAWebGLAttributeSetupInfo> objLANRERIAWebGLAttributeSetupInfoList = FWConfigurationFunction.GetGLAttributeInfo(apiData, index, "", out strErrorInfo);
                if (objLANRERIAWebGLAttributeSetupInfoList == null || objLANRERIAWebGLAttributeSetupInfoList.Count <= 0)
                {
                    continue;
                }

                // Document types are compared as integers via GetHashCode, in the same way as
                // Brand and tempMenuMaster below.
                int documentType = objLANRERIAWebGLAttributeSetupInfoList[0].DocumentType.GetHashCode();
                if (documentType == 0)
                {
                    // A setup with no document type gets a key for its ledger index, e.g. index 3
                    // becomes 10003, which is then used to find the matching sub-detail setup.
                    documentType = 10000 + index;
                }

                attribute = new LANRERIAApplicationClass.CommonAttribute();
                attribute.LedgerAttributeIndex = index;
                int itemAttributeIndex = 0;
                List<LANRERIAWebItemSubDetailAttributeSetupInfo> _List = FWConfigurationFunction.Display_ItemSubDetailAttributeSetup(apiData, subGroupOrItemId.ToString(), documentType.ToString(), 0 , out strErrorInfo);
                if (_List != null && _List.Count > 0)
                {
                    itemAttributeIndex = _List[0].Sequence;
                }
                // The value is chosen in this order: a non-empty item attribute on the grid row,
                // then the item's brand when the attribute is brand-based, then the linked parent
                // voucher when its document type matches.
                if (itemAttributeIndex != 0 && LANRERIAConvert.ToGuid(ItemGridRow.GetAttributeValue(itemAttributeIndex).id) != Guid.Empty)
                {
                    attribute.ItemAttributeIndex = itemAttributeIndex;
                    attribute.AttributeName = ItemGridRow.GetAttributeValue(itemAttributeIndex).name;
                    attribute.AttributeID = LANRERIAConvert.ToGuid(ItemGridRow.GetAttributeValue(itemAttributeIndex).id);

                }
                else if (documentType == LANRERIADocumentBased.Brand.GetHashCode())
                {
                    LANRERIAWebItemMasterInfo objLANRERIAWebItemMasterInfo1 = LANRERIAWebServiceStaticData.GetItemMasterInfo(apiData, LANRERIAConvert.ToString(ItemID), out strErrorInfo);
                    if (objLANRERIAWebItemMasterInfo1 != null)
                    {
                        attribute.AttributeName = LANRERIAConvert.ToString(objLANRERIAWebItemMasterInfo1.Properties.Brand.name);
                        attribute.AttributeID = LANRERIAConvert.ToGuid(objLANRERIAWebItemMasterInfo1.Properties.Brand.id);

                    }
                }
                else if (ItemGridRow.LinkageInfo != null && (documentType == tempMenuMaster.GetHashCode()))
                {
                    attribute.AttributeID = LANRERIAConvert.ToGuid(ItemGridRow.LinkageInfo.VoucherID);
                    attribute.AttributeName = ItemGridRow.LinkageInfo.VoucherNo;
                }

                // Attributes for which no branch produced an id are dropped, so the list can hold
                // fewer entries than there are applicable indexes, or none at all.
                if (attribute.AttributeID != Guid.Empty)
                {
                    commonAttributeList.Add(attribute);
                }
            }

            return commonAttributeList;
        }   
    }
}
