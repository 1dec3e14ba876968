/*
 * Five scheduler frequency kinds numbered 1 to 5. None is 0.
 */
using System;

namespace LANRERIAIntUtility
{
    public enum LANRERIASchedulerFrequencyTypeEnum
    {
        Weekly = 1,
        Monthly = 2,
        Single = 3,
        PerWeek = 4,
        PerMonth = 5
    }
}
