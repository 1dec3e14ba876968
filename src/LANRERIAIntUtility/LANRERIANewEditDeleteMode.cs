namespace LANRERIAIntUtility
{
    /// <summary>Mode recorded in the new/edit/delete log of a document or master.</summary>
    public enum LANRERIANewEditDeleteMode
    {
        New = 0,
        Edit = 1,
        Delete = 2
    }
}
