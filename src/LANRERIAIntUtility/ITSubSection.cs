/*
 * Lists income-tax deduction subsections with values 0 to 22. Because S80C is 0, a default or
 * unset ITSubSection reads as S80C rather than as no section.
 */
using System;
using System.Collections.Generic;
using LANRERIAIntUtility;

namespace LANRERIAIntUtility
{
    public enum ITSubSection
    {
        S80C = 0,
        S80CCD = 1,
        S80CCF = 2,
        S80CCG = 3,
        S80D0 = 4,
        S80D1 = 5,
        S80D4 = 6,
        S80D5 = 7,
        S80DD = 8,
        S80DD1 = 9,
        S80DD2 = 10,
        S80DD3 = 11,
        S80DDB1 = 12,
        S80DDB2 = 13,
        S80DDB3 = 14,
        S80DDSPNN = 15,
        S80DDSPNR = 16,
        S80E = 17,
        S80GOtherFund = 18,
        S80GPMNRF = 19,
        S80TTA = 20,
        S80U0 = 21,
        S80U1 = 22,
    }
}
