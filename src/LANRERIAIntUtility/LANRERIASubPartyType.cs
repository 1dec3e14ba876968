/*
 * Four sub-party kinds numbered 1 to 4. None is 0.
 */
using System;

namespace LANRERIAIntUtility
{
    public enum LANRERIASubPartyType
    {
        Factory = 1,
        EnterAddress = 2,
        ShipToAddress = 3,
        ShowCustomerActsAs = 4
    }
}
