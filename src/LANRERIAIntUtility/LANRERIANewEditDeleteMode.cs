namespace LANRERIAIntUtility
{
    /// <summary>Mode recorded in the new/edit/delete log of a document or master.</summary>
    public enum LANRERIANewEditDeleteMode
    {
        New = 1,
        Edit = 2,
        Delete = 3
    }
}
