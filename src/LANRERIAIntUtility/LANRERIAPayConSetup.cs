namespace LANRERIAIntUtility
{
    /// <summary>
    /// Subtype of a payroll configuration row (PayConSetup.Subtype). General and OverTime are the
    /// names the saving side uses for PAYROLLSETTINGS and OVERTIME; PerquisiteAlias + i (i = 0..19) is
    /// PERQUISITE(i+1).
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
        PERQUISITE1 = 11,
        PerquisiteAlias = PERQUISITE1,
        PERQUISITE2 = 12,
        PERQUISITE3 = 13,
        PERQUISITE4 = 14,
        PERQUISITE5 = 15,
        PERQUISITE6 = 16,
        PERQUISITE7 = 17,
        PERQUISITE8 = 18,
        PERQUISITE9 = 19,
        PERQUISITE10 = 20,
        PERQUISITE11 = 21,
        PERQUISITE12 = 22,
        PERQUISITE13 = 23,
        PERQUISITE14 = 24,
        PERQUISITE15 = 25,
        PERQUISITE16 = 26,
        PERQUISITE17 = 27,
        PERQUISITE18 = 28,
        PERQUISITE19 = 29,
        PERQUISITE20 = 30
    }
}
