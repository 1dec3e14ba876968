using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace LANRERIAIntUtility
{
    public static partial class LANRERIAApplicationMethod
    {
        /// <summary>Returns and debit/credit notes reverse the bill they are made against instead of opening a new one.</summary>
        public static bool IsBillReverseTypeDoc(LANRERIAMenuMaster menu)
        {
            string strName = string.Join("|", Enum.GetNames(typeof(LANRERIAMenuMaster))
                .Where(name => Convert.ToInt32(Enum.Parse(typeof(LANRERIAMenuMaster), name)) == Convert.ToInt32(menu))).ToLowerInvariant();
            return strName.Contains("return") || strName.Contains("creditnote") || strName.Contains("debitnote");
        }

        /// <summary>
        /// How a document setting's value is kept, from the setting's name: dates, yes/no switches (Allow..., Is...,
        /// Check... and the like), numbers (decimals, places, days, tolerances, quantities, rates, limits) and,
        /// for the rest, a choice made in a control.
        /// </summary>
        public static LANRERIATypeOfDocumentSetupType GetTypeofDocumentSetupType(LANRERIADocumentSetupType setupType)
        {
            string strName = setupType.ToString();
            if (Regex.IsMatch(strName, "Date", RegexOptions.IgnoreCase))
            {
                return LANRERIATypeOfDocumentSetupType.Date;
            }
            if (Regex.IsMatch(strName, "^(Allow|Is|Check|Update|Enter|Use|Create|Copy|Not|No|Revalidate|Receive|Forward|Apply|Show|Auto|Reassess|Change|Exchange)|Allow", RegexOptions.None))
            {
                return LANRERIATypeOfDocumentSetupType.Bool;
            }
            if (Regex.IsMatch(strName, "Decimal|Place|Days|Tolerance|Percent|Qty|Quantity|Limit|Amount|Value|Number", RegexOptions.IgnoreCase))
            {
                return LANRERIATypeOfDocumentSetupType.Number;
            }
            return LANRERIATypeOfDocumentSetupType.UserControl;
        }

        /// <summary>
        /// The menu item (master) a master list reads, matched by name: the list name without its "MLT_" prefix and
        /// "All" suffix, as a menu name alone or with "Master" (MLT_Currency reads Currency / CurrencyMaster).
        /// </summary>
        public static LANRERIAMenuMaster GetMenuMasterType(LANRERIAMasterListType listType)
        {
            string strBase = Regex.Replace(Regex.Replace(listType.ToString(), "^(MLT_|LV_|LVT_)", string.Empty), "All$", string.Empty);
            foreach (string strCandidate in new string[] { strBase, strBase + "Master", "M_" + strBase, strBase.Replace("_", string.Empty) })
            {
                LANRERIAMenuMaster menu;
                if (Enum.TryParse<LANRERIAMenuMaster>(strCandidate, true, out menu))
                {
                    return menu;
                }
            }
            return default(LANRERIAMenuMaster);
        }
    }

    public static partial class LANRERIAConvert
    {
        /// <summary>
        /// The menu values under which the importers look a master up by another name than the one its list bears, each
        /// with the menu value whose name the list bears (LedgerAttribute1 with LedgerAttribute, Godown with Warehouse).
        /// </summary>
        private static readonly Dictionary<LANRERIAMenuMaster, LANRERIAMenuMaster> dicListMenu = new Dictionary<LANRERIAMenuMaster, LANRERIAMenuMaster>
        {
            { LANRERIAMenuMaster.LedgerAttribute1, LANRERIAMenuMaster.LedgerAttribute }, { LANRERIAMenuMaster.LedgerAttribute_Master, LANRERIAMenuMaster.LedgerAttribute }, { LANRERIAMenuMaster.Setup_LedgerAttribute, LANRERIAMenuMaster.LedgerAttribute },
            { LANRERIAMenuMaster.ItemAttribute1, LANRERIAMenuMaster.ItemAttribute }, { LANRERIAMenuMaster.SDAttribute1, LANRERIAMenuMaster.ItemAttribute }, { LANRERIAMenuMaster.SDAttribute_Master, LANRERIAMenuMaster.ItemAttribute }, { LANRERIAMenuMaster.NU_ITEM_ATTRIBUTE, LANRERIAMenuMaster.ItemAttribute },
            { LANRERIAMenuMaster.Godown, LANRERIAMenuMaster.Warehouse }, { LANRERIAMenuMaster.Godown_Master, LANRERIAMenuMaster.Warehouse }, { LANRERIAMenuMaster.GodownMasterId, LANRERIAMenuMaster.Warehouse }, { LANRERIAMenuMaster.NU_GODOWN, LANRERIAMenuMaster.Warehouse },
            { LANRERIAMenuMaster.BranchMaster, LANRERIAMenuMaster.Branch }, { LANRERIAMenuMaster.BranchRetailMasterId, LANRERIAMenuMaster.Branch }, { LANRERIAMenuMaster.NU_BRANCH, LANRERIAMenuMaster.Branch },
            { LANRERIAMenuMaster.Employee_Master, LANRERIAMenuMaster.Employee }, { LANRERIAMenuMaster.General_Employee, LANRERIAMenuMaster.Employee },
            { LANRERIAMenuMaster.Currency_Master, LANRERIAMenuMaster.Currency }, { LANRERIAMenuMaster.CurrencyMasterId, LANRERIAMenuMaster.Currency }, { LANRERIAMenuMaster.Setup_Currency, LANRERIAMenuMaster.Currency }, { LANRERIAMenuMaster.NL_CURRENCY, LANRERIAMenuMaster.Currency },
            { LANRERIAMenuMaster.ItemBrand, LANRERIAMenuMaster.Brand }, { LANRERIAMenuMaster.FCBrand, LANRERIAMenuMaster.Brand }, { LANRERIAMenuMaster.BrandMasterId, LANRERIAMenuMaster.Brand }, { LANRERIAMenuMaster.NL_BRANDS, LANRERIAMenuMaster.Brand },
            { LANRERIAMenuMaster.StateMasterId, LANRERIAMenuMaster.State }, { LANRERIAMenuMaster.SalesmanMasterId, LANRERIAMenuMaster.Salesman }
        };

        /// <summary>
        /// The master lists that read a master (menu item), matched by name (GetMenuMasterType); a menu value of dicListMenu
        /// reads the lists of the menu value it is mapped to. A list holding only Invalid_All_Zero when there is none.
        /// </summary>
        public static List<LANRERIAMasterListType> GetAllMasterListType(LANRERIAMenuMaster menu)
        {
            LANRERIAMenuMaster listMenu;
            if (dicListMenu.TryGetValue(menu, out listMenu)) menu = listMenu;
            List<LANRERIAMasterListType> lstTypes = Enum.GetValues(typeof(LANRERIAMasterListType)).Cast<LANRERIAMasterListType>()
                .Where(listType => listType != LANRERIAMasterListType.None && LANRERIAApplicationMethod.GetMenuMasterType(listType) == menu && menu != default(LANRERIAMenuMaster))
                .Distinct().ToList();
            if (lstTypes.Count == 0)
            {
                lstTypes.Add(LANRERIAMasterListType.Invalid_All_Zero);
            }
            return lstTypes;
        }

        /// <summary>Lists leave out inactive masters, except the lists that are meant to show them all ("...All").</summary>
        public static bool ApplyInactiveCrit(LANRERIAMasterListType listType)
        {
            return listType != LANRERIAMasterListType.None && !listType.ToString().EndsWith("All", StringComparison.Ordinal);
        }

        /// <summary>The fixed criteria of a master list's sub type: Invalid_All_Zero leaves out the empty (all-zero) ID.</summary>
        public static string GetMasterListCriteria(LANRERIAMasterListSubType subType)
        {
            if (subType == LANRERIAMasterListSubType.Invalid_All_Zero)
            {
                return " And ID <> '" + Guid.Empty + "' ";
            }
            return string.Empty;
        }
    }
}

namespace LANRERIAIntUtility
{
    public static partial class LANRERIAApplicationMethod
    {
        /// <summary>
        /// Whether an authorisation group's user (its detail row dr) may authorise a document with these attribute
        /// values. The group assigns users by up to three attributes: dr["UserAssignedBasedOn1".."3"] (a
        /// LANRERIAAuthorizationAttribute value, 0 for none) with dr["Attribute1All".."3"] set when the user takes
        /// every value; otherwise the user's mapping rows (rows, columns "AttributeType" and "AttributeID") must
        /// hold the document's value for that attribute.
        /// </summary>
        public static bool IsValidUser(System.Data.DataRow dr, System.Data.DataRow[] rows, Guid branchID, Guid divisionID, Guid brandID,
            Guid departmentID, Guid projectID, Guid classificationID, Guid itemGroupID, Guid godownID)
        {
            if (dr == null)
            {
                return false;
            }
            // The attribute values as LANRERIAAuthorizationAttribute numbers them (Branch = 1 ... Classification = 8).
            Guid[] documentValues = new Guid[] { Guid.Empty, branchID, divisionID, departmentID, godownID, brandID, projectID, itemGroupID, classificationID };
            for (int i = 1; i <= 3; i++)
            {
                string strTypeColumn = "UserAssignedBasedOn" + i;
                if (!dr.Table.Columns.Contains(strTypeColumn))
                {
                    continue;
                }
                int iAttribute = LANRERIAConvert.ToInt32(dr[strTypeColumn]);
                if (iAttribute <= 0 || iAttribute >= documentValues.Length)
                {
                    continue;
                }
                string strAllColumn = "Attribute" + i + "All";
                if (dr.Table.Columns.Contains(strAllColumn) && LANRERIAConvert.ToBoolean(dr[strAllColumn]))
                {
                    continue;
                }
                Guid documentValue = documentValues[iAttribute];
                bool bMapped = rows != null && rows.Any(row => row.Table.Columns.Contains("AttributeType") && row.Table.Columns.Contains("AttributeID")
                    && LANRERIAConvert.ToInt32(row["AttributeType"]) == iAttribute && LANRERIAConvert.ToGuid(row["AttributeID"]) == documentValue);
                if (!bMapped)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Readies the menu for the screen: each menu row gets its text (column "DisplayName") from the message
        /// texts by its name (column "Name"), unless a text is already there.
        /// </summary>
        public static void ModifyApplicationMenuDataset(System.Data.DataSet ds)
        {
            if (ds == null)
            {
                return;
            }
            foreach (System.Data.DataTable table in ds.Tables)
            {
                if (!table.Columns.Contains("Name"))
                {
                    continue;
                }
                if (!table.Columns.Contains("DisplayName"))
                {
                    table.Columns.Add("DisplayName", typeof(string));
                }
                foreach (System.Data.DataRow row in table.Rows)
                {
                    if (string.IsNullOrWhiteSpace(LANRERIAConvert.ToString(row["DisplayName"])))
                    {
                        row["DisplayName"] = LANRERIAResourceUtility.GetStringValue(LANRERIAConvert.ToString(row["Name"]));
                    }
                }
            }
        }
    }
}

namespace LANRERIAIntUtility
{
    public static partial class LANRERIAApplicationMethod
    {
        /// <summary>How lines link to a parent document of this kind, worked out from the kind's names.</summary>
        public static LinkageParentMode GetDocumentMode(LANRERIAMenuMaster parent)
        {
            if (Convert.ToInt32(parent) == 0)
            {
                return LinkageParentMode.None;
            }
            string strName = string.Join("|", Enum.GetNames(typeof(LANRERIAMenuMaster))
                .Where(name => Convert.ToInt32(Enum.Parse(typeof(LANRERIAMenuMaster), name)) == Convert.ToInt32(parent))).Replace("_", "").ToLowerInvariant();
            if (strName.Contains("dagp") && strName.Contains("indent")) return LinkageParentMode.DAGPIndentLinkage;
            if (strName.Contains("indent")) return LinkageParentMode.IndentLinkage;
            if (strName.Contains("approval")) return LinkageParentMode.ApprovalLinkage;
            if (strName.Contains("notification")) return LinkageParentMode.NotificationLinkage;
            if (strName.Contains("returnable") || strName.Contains("gatepass")) return LinkageParentMode.GateReturnable;
            if (strName.Contains("materialrequisition")) return LinkageParentMode.LANRERIAMaterialRequisition;
            if (strName.Contains("materialissue")) return LinkageParentMode.LANRERIAMaterialIssue;
            if (strName.Contains("deliverynote") || strName.Contains("deliverychallan")) return LinkageParentMode.LANRERIADeliveryNote;
            if (strName.Contains("salesorder")) return LinkageParentMode.LANRERIASalesOrder;
            if (strName.Contains("salesinvoice")) return LinkageParentMode.LANRERIASalesInvoice;
            return LinkageParentMode.ParentTransaction;
        }
    }
}
