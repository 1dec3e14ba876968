namespace LANRERIAIntUtility
{
    /// <summary>Mode of transport of a document's goods (the e-way bill's codes 1-4; NA = not given).</summary>
    public enum ZennorexTransportationMode
    {
        NA = 0,
        Road = 1,
        Rail = 2,
        Air = 3,
        Ship = 4
    }
}
