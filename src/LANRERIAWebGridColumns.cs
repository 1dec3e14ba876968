/*
 * Builds one grid column configuration from the given settings and adds it to a dictionary keyed
 * by column name.
 */
using LANRERIAIntUtility;
using System.Collections.Generic;

namespace SyreZa {
    internal static partial class LANRERIAWebGridColumns {
        private static void AddGridColumn(Dictionary<string, LANRERIAWebDataGridViewConfigurationInfo> info_list, string Name, string Caption, LANRERIAWebGridColumnType ColumnType, LANRERIAWebGridSubColumnType SubColumnType, int Width, LANRERIAColumnAlignment Alignment, int DecimalDigit = 0, bool IsPercentage = false, bool Editable = false) {
            LANRERIAWebDataGridViewConfigurationInfo s = new LANRERIAWebDataGridViewConfigurationInfo();
            s.Name = Name;
            s.Editable = Editable;
            s.Caption = Caption;
            s.Width = Width;
            s.IsPercentage = IsPercentage;
            s.Alignment = Alignment;
            s.ColumnType = ColumnType;
            s.SubColumnType = SubColumnType;
            s.DecimalDigit = DecimalDigit;
            // Sequence is the 1-based insertion position: an empty dictionary gives 1, and one
            // holding two columns gives 3.
            s.Sequence = info_list.Count + 1;

            // Dictionary.Add throws on a duplicate name, so each column name can be added only
            // once; a null Name throws here.
            info_list.Add(Name.ToString(), s);

        }
    }
}
