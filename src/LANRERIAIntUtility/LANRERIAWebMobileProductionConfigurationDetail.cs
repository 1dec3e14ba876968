using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// One test of a mobile production configuration and its expected value.
    /// </summary>
    [DataContract]
    public class LANRERIAWebMobileProductionConfigurationDetail
    {
        [DataMember] public LANRERIAMobileProductionTestType TestType;
        [DataMember] public string Value = string.Empty;
    }
}
