namespace LANRERIAIntUtility
{
    /// <summary>
    /// How sub-detail attributes behave in a document, as the setup screen shows it.
    /// </summary>
    public enum FCASDAttributeBehaviourForUI
    {
        Default = 0,
        DefaultAttributesForAllGroups = 1,
        OrderEntry_SkipOrDefaultAttributesForAllGroups = 2,
        None = 3,
        AsPerMaster = Default,
        HiddenOnAllItems = None,
        CustomOnSelectedItems = OrderEntry_SkipOrDefaultAttributesForAllGroups,
        AsPerOverall = DefaultAttributesForAllGroups
    }
}
