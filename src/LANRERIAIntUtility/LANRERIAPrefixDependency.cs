/*
 * Items a prefix can depend on: branch, godown, party, division or brand code or name, counter
 * description, date parts, year, the last prefix and parent names. The numbering starts at 1.
 */
using System;

namespace LANRERIAIntUtility
{
    public enum LANRERIAPrefixDependency
    {
        BranchCode = 1,
        Branch = 2,
        GodownCode = 3,
        Godown = 4,
        PartyCode = 5,
        Party = 6,
        PartyIDName = 7,
        DivisionCode = 8,
        Division = 9,
        BrandCode = 10,
        Brand = 11,
        CounterDescription = 12,
        Date_DD = 13,
        Date_MM = 14,
        Date_YYYY = 15,
        Year = 16,
        LastPrefix = 17,
        Description = 18,
        GrandParentCode = 19,
        GrandParentName = 20,
        ParentName = 21
    }
}
