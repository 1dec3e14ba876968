namespace LANRERIAIntUtility
{
    /// <summary>
    /// Kind of a stored sub-detail attribute behaviour row (SetupType).
    /// </summary>
    public enum LANRERIAAttributeBehaviourSetupType
    {
        None = 0,
        DefaultAllGroups = 1,
        OrderEntrySkipOrDefaultSDAttributesForAllGroups = 2,
        Hidden = 3,
        CustomlySet = OrderEntrySkipOrDefaultSDAttributesForAllGroups,
        AsPerMaster = DefaultAllGroups
    }
}
