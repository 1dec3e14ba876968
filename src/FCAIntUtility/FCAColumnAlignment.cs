namespace FCAIntUtility
{
    /// <summary>
    /// How a default grid column aligns its values (UpdateGridColumns).
    /// </summary>
    public enum FCAColumnAlignment
    {
        AllowLeft = 0,
        AllowCenter = 1
    }
}
