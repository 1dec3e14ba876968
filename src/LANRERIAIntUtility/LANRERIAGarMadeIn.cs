namespace LANRERIAIntUtility
{
    /// <summary>Where a garment bill of material's raw material is made: in house or outside.</summary>
    public enum LANRERIAGarMadeIn
    {
        InHouse = 0,
        Outside = 1
    }
}
