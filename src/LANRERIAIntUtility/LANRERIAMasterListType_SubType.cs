using System;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// A master list kind together with its sub-kind (the pair a list lookup is keyed by).
    /// </summary>
    [DataContract]
    public partial class LANRERIAMasterListType_SubType
    {
        [DataMember]
        public LANRERIAMasterListType MasterListType;
        [DataMember]
        public LANRERIAMasterListSubType MasterListSubType;

        public LANRERIAMasterListType_SubType()
        {
        }

        public LANRERIAMasterListType_SubType(LANRERIAMasterListType masterListType, LANRERIAMasterListSubType masterListSubType)
        {
            MasterListType = masterListType;
            MasterListSubType = masterListSubType;
        }
    }
}
