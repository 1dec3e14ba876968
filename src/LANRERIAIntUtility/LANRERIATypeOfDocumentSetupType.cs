/*
 * Setup field input kinds. UNDEFINE is 0 and is the default; Number and Numeric are separate
 * values.
 */
using System;

namespace LANRERIAIntUtility
{
    public enum LANRERIATypeOfDocumentSetupType
    {
        UNDEFINE = 0,
        UserControl = 1,
        Grid = 2,
        Multiselect = 3,
        Bool = 4,
        Number = 5,
        Date = 6,
        Numeric = 7
    }
}
