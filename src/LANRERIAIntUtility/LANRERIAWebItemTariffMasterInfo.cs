/*
 * Data contract carrying one tariff master record: the shared master fields in CommonInfo plus a
 * SubHeading and a Description string, both of which start empty rather than null.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebItemTariffMasterInfo
    {
        [DataMember]
        public LANRERIAWebMasterCommonInfo CommonInfo = new LANRERIAWebMasterCommonInfo();
        [DataMember]
        public string SubHeading = string.Empty;
        [DataMember]
        public string Description = string.Empty;
    }
}
