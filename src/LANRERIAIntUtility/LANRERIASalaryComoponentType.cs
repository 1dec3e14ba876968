/*
 * Six salary component kinds numbered 1 to 6. None is 0.
 */
using System;

namespace LANRERIAIntUtility
{
    public enum LANRERIASalaryComoponentType
    {
        LTA = 1,
        Gratuity = 2,
        Medical = 3,
        HRA = 4,
        Basic = 5,
        Conv = 6
    }
}
