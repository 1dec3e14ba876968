using LANRERIAIntUtility;

namespace SyreZa
{
    /// <summary>
    /// retObj.ReturnWithQuery(): the form FWConfigurationService.8 calls FWUtilityFunction.ReturnWithQuery in.
    /// </summary>
    internal static class LANRERIAServiceRetObjectExtension
    {
        internal static LANRERIAServiceRetObject ReturnWithQuery(this LANRERIAServiceRetObject retObject)
        {
            return FWUtilityFunction.ReturnWithQuery(retObject);
        }
    }
}
