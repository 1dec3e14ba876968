namespace LANRERIAIntUtility
{
    /// <summary>
    /// Subtype of a payroll configuration row (PayConSetup.Subtype). General and OverTime are the
    /// names the saving side uses for PAYROLLSETTINGS and OVERTIME; PerquisiteAlias + i (i = 0..19) is
    /// PERQUISITE(i+1), at Subtype 18..37 (the first commit's queries read PerqIndex = Subtype - 17).
    /// </summary>
    public enum LANRERIAPayConSetup
    {
        PAYROLLSETTINGS = 1,
        General = PAYROLLSETTINGS,
        OVERTIME = 2,
        OverTime = OVERTIME,
        ESI = 3,
        NPS = 4,
        PF = 5,
        PERQUISITE1 = 18,
        PerquisiteAlias = PERQUISITE1,
        PERQUISITE2 = 19,
        PERQUISITE3 = 20,
        PERQUISITE4 = 21,
        PERQUISITE5 = 22,
        PERQUISITE6 = 23,
        PERQUISITE7 = 24,
        PERQUISITE8 = 25,
        PERQUISITE9 = 26,
        PERQUISITE10 = 27,
        PERQUISITE11 = 28,
        PERQUISITE12 = 29,
        PERQUISITE13 = 30,
        PERQUISITE14 = 31,
        PERQUISITE15 = 32,
        PERQUISITE16 = 33,
        PERQUISITE17 = 34,
        PERQUISITE18 = 35,
        PERQUISITE19 = 36,
        PERQUISITE20 = 37
    }
}
