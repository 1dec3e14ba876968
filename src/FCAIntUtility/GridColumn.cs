namespace FCAIntUtility
{
    /// <summary>
    /// One column of a default grid layout (UpdateGridColumns.GetColumns): the data field, its caption, kind,
    /// number format, width, alignment and decimals, with the percentage, editable and frozen flags, in the order
    /// a grid column is stored (ConUIGridColumn).
    /// </summary>
    internal class GridColumn
    {
        internal string DataField;
        internal string Caption;
        internal FCAIntUserControl.FCAGridColumnType ColumnType;
        internal FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType SubColumnType;
        internal int Width;
        internal bool IsPercentage;
        internal FCAColumnAlignment Alignment;
        internal bool Editable;
        internal int DecimalDigit;
        internal bool IsFreezed;

        internal GridColumn(string _DataField, string _Caption, FCAIntUserControl.FCAGridColumnType _ColumnType, FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType _SubColumnType,
                            int _Width, bool _IsPercentage, FCAColumnAlignment _Alignment, bool _Editable, int _DecimalDigit, bool _IsFreezed)
        {
            DataField = _DataField;
            Caption = _Caption;
            ColumnType = _ColumnType;
            SubColumnType = _SubColumnType;
            Width = _Width;
            IsPercentage = _IsPercentage;
            Alignment = _Alignment;
            Editable = _Editable;
            DecimalDigit = _DecimalDigit;
            IsFreezed = _IsFreezed;
        }
    }
}
