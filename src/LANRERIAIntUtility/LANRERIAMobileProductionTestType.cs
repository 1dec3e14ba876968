namespace LANRERIAIntUtility
{
    /// <summary>
    /// Tests of the mobile production line. The name's prefix (Common_, FTP_, Current_, Antenna_, IMEI_) is the group it is shown in.
    /// </summary>
    public enum LANRERIAMobileProductionTestType
    {
        Common_Display = 1,
        Common_Keypad = 2,
        Common_Speaker = 3,
        FTP_Upload = 11,
        FTP_Download = 12,
        Current_Standby = 21,
        Current_Charging = 22,
        Antenna_Signal = 31,
        IMEI_Match = 41
    }
}
