/*
 * Function master record: the common fields, a string of department IDs it sits under, and a
 * RowStatus. The class is partial so that LANRERIAWebInfoMethods.cs can add its
 * SetDefaultValuesAndCleanData.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebFunctionMasterInfo
    {
        [DataMember]
        public LANRERIAWebMasterCommonInfo CommonInfo = new LANRERIAWebMasterCommonInfo();
        [DataMember]
        public string UnderDepartmentIDs = string.Empty;
        [DataMember]
        public LANRERIARowStatus RowStatus;
    }
}
