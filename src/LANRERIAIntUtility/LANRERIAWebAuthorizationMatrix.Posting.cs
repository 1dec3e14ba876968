using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    // Posting's member of the authorisation matrix (LANRERIAWebAuthorization saves and reads it): its amount bands.
    public partial class LANRERIAWebAuthorizationMatrix
    {
        [DataMember]
        public List<LANRERIAWebAuthorizationMatrixDetail> Detail = new List<LANRERIAWebAuthorizationMatrixDetail>();
    }
}
