using System;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    // The same bill-wise charges as LANRERIAWebBillingCharges (the name the product's code uses); kept as a
    // name for the callers that write it this way.
    [DataContract]
    public partial class LANRERIABillingInfo : LANRERIAWebBillingCharges
    {
    }
}
