/*
 * Three choices numbered 1 to 3. An unset field holds 0, which names none of them.
 */
using System;

namespace LANRERIAIntUtility
{
    public enum LANRERIASalaryWages
    {
        Both = 1,
        Whatever = 2,
        Gratuity = 3
    }
}
