namespace LANRERIAIntUtility
{
    /// <summary>What a party-brand mapping row maps the party with; stored as the SalesmanAgent column.</summary>
    public enum PartyBrandMappingWith
    {
        None = 0,
        Salesman = 1,
        Agent = 2
    }
}
