/*
 * Firm kinds are numbered from 1, so an unset field of this type holds 0, which names no member.
 */
using System;

namespace LANRERIAIntUtility
{
    public enum LANRERIAFirmType
    {
        Individual = 1,
        VILLAGE = 2,
        Exempted = 3,
        InterCompany = 4
    }
}
