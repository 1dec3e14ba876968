namespace LANRERIAIntUtility
{
    /// <summary>Return code of the GST API calls; success is the service's own success code, so the two compare as ints.</summary>
    public enum FCAGSTAPIReturnError
    {
        Success = (int)LANRERIAServiceError.Success,
        Error = (int)LANRERIAServiceError.Error
    }
}
