/*
 * Lists the ratio components as a plain enum. None is first, so it is value 0 and the default. The
 * remaining members follow alphabetically.
 */
using System;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>Components of the key ratio analysis.</summary>
    public enum FCAKRAComponent
    {
        /// <summary>
        /// Members take values by position, so inserting or reordering entries shifts the number of
        /// every later member for anything that stores them as integers.
        /// </summary>
        None,
        AccountsReceivables,
        COGS,
        CurrentAssets,
        CurrentLiability,
        CustomersMoniesSecured,
        EBIT,
        Equity,
        FixedAssets,
        GrossProfit,
        InterestCover,
        InventoriesTotal,
        NIE,
        NetDebt,
        NetIncome,
        NetProfit,
        NetSales,
        OperatingCash,
        OtherIncome,
        PlantandProperties,
        Purchase,
        ReceivalVelocity,
        ShareholdersEquity,
        TotalAssets,
        TotalDebt,
        TotalLiabilityPercentOFShareholderEquity,
        WorkingCapital
    }
}
