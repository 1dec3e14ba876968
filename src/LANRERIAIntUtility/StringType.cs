namespace LANRERIAIntUtility
{
    /// <summary>
    /// Kind of a resource string: plain text, or a message (MsgString is the same kind).
    /// </summary>
    public enum StringType
    {
        String = 0,
        Message = 1,
        MsgString = Message
    }
}
