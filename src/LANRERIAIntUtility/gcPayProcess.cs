using System;

namespace LANRERIAIntUtility
{
    public enum gcPayProcess
    {
        OvertimeHours = 1,
        OverTimeBenefit = 2,
        LWFEmployer = 3,
        LWFCalculated = 4,
        TriggerC100 = 5,
        TriggerYTE = 6,
        TilDate = 7,
        NetAmount = 8
    }
}
