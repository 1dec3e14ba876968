namespace LANRERIAIntUtility
{
    /// <summary>What a printed document is for; LANRERIAWebAuthorization passes it as the copy number of the export.</summary>
    public enum LANRERIAReportDeliveryType
    {
        SaveFile = 1
    }
}
