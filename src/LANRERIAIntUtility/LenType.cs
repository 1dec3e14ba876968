namespace LANRERIAIntUtility
{
    /// <summary>
    /// Length limits passed as the third argument of QueryParamML (its MaxLength). DEFAULT is 0:
    /// no limit, the value is written as given.
    /// </summary>
    public static class LenType
    {
        public const int DEFAULT = 0;
    }
}
