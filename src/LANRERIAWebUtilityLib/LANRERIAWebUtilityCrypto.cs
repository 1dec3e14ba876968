namespace LANRERIAWebUtilityLib
{
    /// <summary>
    /// How a query parameter's value is stored. A parameter passes it where QueryParamML takes its maximum length, so
    /// ENCRYPTNONE (0) stores the value as it is, at any length.
    /// </summary>
    public static class LANRERIAWebUtilityCrypto
    {
        public const int ENCRYPTNONE = 0;
    }
}
