/*
 * Describes report grid columns with two pieces: an enum for how a column's values are shown, and
 * a column class nested inside the static partial class LANRERIAAlignbookIntegration.
 */
using System;

namespace LANRERIAIntUtility
{
    /// <summary>Kind of a report grid column (how its values are shown).</summary>
    public enum ABReportGridColumnType
    {
        /// <summary>
        /// Values start at 0, so a column built without a type is a string column.
        /// </summary>
        GridColumn_String = 0,
        GridColumn_Numeric = 1,
        GridColumn_Decimal = 2,
        GridColumn_Date = 3
    }

    public static partial class LANRERIAAlignbookIntegration
    {
        /// <summary>A column of a report grid or dashboard widget grid.</summary>
        public class AbIReportColumn
        {
            public string name { get; set; }
            public string caption { get; set; }
            public ABReportGridColumnType column_type { get; set; }
            public int width { get; set; }
            public int decimal_places { get; set; }
            public int total_type { get; set; }

            /// <summary>
            /// The empty constructor leaves every property at its default (null for the texts, 0
            /// for the numbers, string for the type) for object-initializer use. The full
            /// constructor sets all six in one call.
            /// </summary>
            public AbIReportColumn()
            {
            }

            public AbIReportColumn(string name, string caption, ABReportGridColumnType column_type, int width, int decimal_places, int total_type)
            {
                this.name = name;
                this.caption = caption;
                this.column_type = column_type;
                this.width = width;
                this.decimal_places = decimal_places;
                this.total_type = total_type;
            }
        }
    }
}
