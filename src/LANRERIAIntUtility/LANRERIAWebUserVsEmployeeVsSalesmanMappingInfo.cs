using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// The employee and salesman a user stands for.
    /// </summary>
    [DataContract]
    public class LANRERIAWebUserVsEmployeeVsSalesmanMappingInfo
    {
        [DataMember] public IDName User = new IDName();
        [DataMember] public IDName Employee = new IDName();
        [DataMember] public IDName Salesman = new IDName();
    }
}
