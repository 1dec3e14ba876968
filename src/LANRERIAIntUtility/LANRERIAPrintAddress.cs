using System;

namespace LANRERIAIntUtility
{
    /// <summary>Whose name and address head a printed data report.</summary>
    public enum LANRERIAPrintAddress
    {
        Company,
        Branch,
        Division,
        Master
    }
}
