using System;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    // Data part's members of the party info: the share of each multi-part pay term and the end user's GST number.
    public partial class LANRERIAWebPartyDocInfo
    {
        public partial class PayTerm
        {
            [DataMember]
            public double PayPercentage;
        }

        public partial class EndUserDetail
        {
            [DataMember]
            public string GSTNo = string.Empty;
        }
    }
}
