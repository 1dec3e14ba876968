namespace LANRERIAIntUtility
{
    /// <summary>
    /// Return codes by node, as the settings loaders compare a service result with them (ReturnCode ==
    /// SERVICE_CODES.SUCCESS_NODE.SUCCESS_OK): the one success code.
    /// </summary>
    public static class SERVICE_CODES
    {
        public static class SUCCESS_NODE
        {
            public const LANRERIAServiceError SUCCESS_OK = LANRERIAServiceError.NoError;
        }
    }
}
