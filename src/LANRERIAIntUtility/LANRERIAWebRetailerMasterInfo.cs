using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIAWebRetailerMasterInfo
    {
        [DataMember]
        public LANRERIAWebMasterCommonInfo CommonInfo = new LANRERIAWebMasterCommonInfo();

        [DataMember]
        public AddressInfo Address = new AddressInfo();

        [DataContract]
        public class AddressInfo
        {
            [DataMember]
            public string Cell = string.Empty;
        }
    }
}
