using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebAuthorizationMatrix
    {
        [DataMember]
        public List<LANRERIAWebAuthorizationMatrixDetail> Detail = new List<LANRERIAWebAuthorizationMatrixDetail>();
        [DataMember]
        public LANRERIAMenuMaster ObjectID;
        [DataMember]
        public LANRERIAAuthorizationRequiredOption MatrixOption;
    }
}
