using System;
using System.Collections.Generic;
using System.Linq;
using LANRERIAIntUtility;

namespace SyreZa
{
    static partial class UpdateMenu
    {
        /// <summary>
        /// The application menu: its top-level groups, each holding its items, sub-groups and separators. The
        /// sources define no group beyond MenuGroupNone (LANRERIAMenuGroupMaster), so the list starts empty: each
        /// LANRERIAMenuMaster item's ObjectMaster row, in that group, ships in db/configuration.sql.
        /// </summary>
        internal static List<MenuObject> lstMenu = new List<MenuObject>();

        /// <summary>
        /// Writes the menu tree into ObjectGroupMaster / ObjectMaster (AddChildInTable), each top-level group
        /// under parent 0 and as its own main group, in list order. Separators are numbered from the first value
        /// above every LANRERIAMenuMaster item, so each run gives them the same IDs and none meets an item's.
        /// </summary>
        internal static LANRERIAServiceRetObject Update()
        {
            SeperatorIndex = Enum.GetValues(typeof(LANRERIAMenuMaster)).Cast<LANRERIAMenuMaster>().Max(m => m.GetHashCode()) + 1;

            int Seq = 1;
            foreach (MenuObject menuObj in lstMenu)
            {
                AddChildInTable(menuObj, 0, menuObj.GroupID.GetHashCode(), Seq);
                Seq += 1;
            }
            return new LANRERIAServiceRetObject(LANRERIAServiceError.NoError, "");
        }
    }

    static class UpdateList
    {
        /// <summary>
        /// The list views are laid out from their defaults (LANRERIAWebListviewColumns) until one is configured, so
        /// the structure update has no list rows to write; like UpdateReports, it reports success.
        /// </summary>
        internal static LANRERIAServiceRetObject Update()
        {
            return new LANRERIAServiceRetObject(LANRERIAServiceError.NoError, "");
        }
    }
}
