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
            return info;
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
