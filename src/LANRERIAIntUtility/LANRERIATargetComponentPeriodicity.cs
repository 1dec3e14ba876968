using System;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// How a target template splits its year into target columns (SaveTargetData, SaveUpdate_TargetTemplate).
    /// </summary>
    public enum LANRERIATargetComponentPeriodicity
    {
        Financial_Year_Monthly = 0,
        Calendar_Year_Monthly = 1,
        Financial_Year_Quarterly = 2,
        Financial_Year_Weekly = 3,
        Variable = 4
    }

    /// <summary>
    /// What a target template's level stands for: the kind of master whose id fills that level of each target row.
    /// </summary>
    public enum LANRERIATargetComponentLevel
    {
        None = 0,
        ProductCategory = 1,
        ProductGroup = 2,
        ProductSubGroup = 3,
        Item = 4,
        Warehouse = 5,
        PartyType = 6,
        Party = 7,
        PartyBranch = 8,
        TerritoryType = 9,
        Territory = 10
    }
}
