/*
 * Pairs a menu entry with the authorization option that applies to it, as a serializable data
 * contract.
 */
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
        public LANRERIAMenuMaster ObjectID;
        [DataMember]
        public LANRERIAAuthorizationRequiredOption MatrixOption;
    }
}
