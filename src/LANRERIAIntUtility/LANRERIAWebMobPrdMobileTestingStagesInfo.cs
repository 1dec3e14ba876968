/*
 * Mobile testing stage master: the shared master fields in CommonInfo plus an IsManual flag, false
 * by default.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebMobPrdMobileTestingStagesInfo
    {
        [DataMember]
        public LANRERIAWebMasterCommonInfo CommonInfo = new LANRERIAWebMasterCommonInfo();
        [DataMember]
        public bool IsManual;
    }
}
