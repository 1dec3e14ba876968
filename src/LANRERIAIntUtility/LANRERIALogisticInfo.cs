using System;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    // The same logistic details as LANRERIAWebLogisticInfo (the name the product's code uses); kept as a
    // name for the callers that write it this way.
    [DataContract]
    public partial class LANRERIALogisticInfo : LANRERIAWebLogisticInfo
    {
    }
}
