/*
 * Formats for writing currency amounts in words; zero has no named member.
 */
using System;

namespace LANRERIAIntUtility
{
    public enum LANRERIACurrencyWordMapping
    {
        CP = 1,
        PakistanIndianRegionalFormat = 2,
        EuropaeanRegionalUnitedStatesUnitedKingdomFormat = 3
    }
}
