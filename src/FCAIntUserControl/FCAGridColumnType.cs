namespace FCAIntUserControl
{
    /// <summary>
    /// The kind of value a default grid column holds (UpdateGridColumns).
    /// </summary>
    public enum FCAGridColumnType
    {
        String = 0,
        Date = 1,
        Decimal = 2,
        LargeString = 3
    }

    /// <summary>
    /// A grid's decimal column; SubColumnType is the number format its values take.
    /// </summary>
    public class FCAGridViewDecimalColumn
    {
        public enum SubColumnType
        {
            NonMonetary = 0,
            Monetary = 1,
            Rate = 2,
            QTY = 3,
            ConvFactor = 4
        }
    }
}
