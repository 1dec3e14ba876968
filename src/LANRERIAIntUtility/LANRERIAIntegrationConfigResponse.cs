using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// The stored setting of an integration: whether it runs, and its configuration value.
    /// </summary>
    [DataContract]
    public class LANRERIAIntegrationConfigResponse
    {
        [DataMember] public LANRERIAIntegrationConfigStatus status;
        [DataMember] public string config_value = string.Empty;
    }
}
