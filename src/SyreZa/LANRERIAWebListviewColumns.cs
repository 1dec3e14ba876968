using LANRERIAIntUtility;

namespace SyreZa
{
    /// <summary>
    /// The list view a master list shows until one is configured: the record's name, searched and
    /// transferred by it, keyed by ID. Master lists are kind 1 (MasterList_EditList).
    /// </summary>
    internal static class LANRERIAWebListviewColumns
    {
        internal static LANRERIAWebListViewConfigurationInfo GetDefaultListviewConfiguration(LANRERIAMasterListType listViewType, bool UsedAtServiceSide)
        {
            LANRERIAWebListViewConfigurationInfo info = LANRERIAWebEditListColumns.GetDefaultNameList(UsedAtServiceSide);
            info.MasterList_EditList = 1;
            info.ListType = (int)listViewType;

            // The service reads the list from the table of the master it lists (the masters kept in MstCommon by
            // their MasterType); without a table it has no list to read.
            LANRERIAMenuMaster menu;
            string table = GetListTable(listViewType, out menu);
            info.AllColumn = string.Empty;
            if (string.IsNullOrWhiteSpace(table))
            {
                return info;
            }
            info.TableName = table;
            info.IDColumn = table + ".ID";
            if (UsedAtServiceSide)
            {
                info.AllColumn = table + ".Name";
                info.FromClause = " From " + table;
                info.WhereClause = table == "MstCommon" ? " Where MstCommon.MasterType = " + menu.GetHashCode() : " Where 1 = 1 ";
                info.OrderByClause = " Order By " + table + ".Name ";
            }
            return info;
        }

        /// <summary>
        /// The table of the master a list reads: the master its name names (GetMenuMasterType), or the master's
        /// menu as the list's name gives it without its "List" / "MasterList" / "Master" ending, alone or with
        /// "Config" (LedgerList reads LedgerConfig's MstLedger, ItemMaster ItemConfig's MstItem); the party and
        /// warehouse lists, whose names name no master with a table, read the partners' and the branches' tables.
        /// </summary>
        private static string GetListTable(LANRERIAMasterListType listViewType, out LANRERIAMenuMaster menu)
        {
            string name = System.Text.RegularExpressions.Regex.Replace(listViewType.ToString(), "^(MLT_|LV_|LVT_)|All$", string.Empty);
            name = System.Text.RegularExpressions.Regex.Replace(name, "(Master)?List$|Master$", string.Empty);
            System.Collections.Generic.List<LANRERIAMenuMaster> candidates = new System.Collections.Generic.List<LANRERIAMenuMaster> { LANRERIAApplicationMethod.GetMenuMasterType(listViewType) };
            foreach (string candidate in new string[] { name, name + "Config", name + "Master" })
            {
                LANRERIAMenuMaster found;
                if (System.Enum.TryParse<LANRERIAMenuMaster>(candidate, true, out found))
                {
                    candidates.Add(found);
                }
            }
            foreach (LANRERIAMenuMaster candidate in candidates)
            {
                string table = candidate == default(LANRERIAMenuMaster) ? string.Empty : LANRERIAQueryUtility.GetTableName(candidate, LANRERIARetrievalInfoType.HDR);
                if (!string.IsNullOrWhiteSpace(table))
                {
                    menu = candidate;
                    return table;
                }
            }
            switch (listViewType)
            {
                case LANRERIAMasterListType.PartyMasterList:
                    menu = LANRERIAMenuMaster.Party;
                    return "MstBusinessPartner";
                case LANRERIAMasterListType.Warehouse:
                    menu = LANRERIAMenuMaster.Warehouse;
                    return "MstBranchWarehouse";
            }
            menu = default(LANRERIAMenuMaster);
            return string.Empty;
        }
    }

    /// <summary>
    /// The edit list a document shows until one is configured (MasterList_EditList 2), laid out as
    /// the default master list.
    /// </summary>
    internal static class LANRERIAWebEditListColumns
    {
        internal static LANRERIAWebListViewConfigurationInfo GetDefaultEditListConfiguration(LANRERIAMenuMaster ObjectType, bool UsedAtServiceSide)
        {
            LANRERIAWebListViewConfigurationInfo info = GetDefaultNameList(UsedAtServiceSide);
            info.MasterList_EditList = 2;
            info.ListType = (int)ObjectType;
            return info;
        }

        internal static LANRERIAWebListViewConfigurationInfo GetDefaultNameList(bool UsedAtServiceSide)
        {
            LANRERIAWebListViewConfigurationInfo info = new LANRERIAWebListViewConfigurationInfo();
            info.IDColumn = "ID";
            info.SearchColumn = "Name";
            info.TransferColumn = "Name";
            info.AllColumn = UsedAtServiceSide ? "ID, Name" : "";

            LANRERIAWebListViewConfigurationColumnDetail column = new LANRERIAWebListViewConfigurationColumnDetail();
            column.Name = "Name";
            column.Caption = "Name";
            column.Width = 200;
            column.Alignment = LANRERIAColumnAlignment.Left;
            column.ColumnType = LANRERIAWebGridColumnType.Lookup;
            column.Decimal = LANRERIAWebGridSubColumnType.None;
            info.ColumnDetail.Add(column);
            return info;
        }
    }
}
