/*
 * Serialized activity master: a row status, common master info and a string of function IDs.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIAWebActivityMasterInfo
    {
        [DataMember]
        public LANRERIARowStatus RowStatus;

        [DataMember]
        public LANRERIAWebMasterCommonInfo CommonInfo = new LANRERIAWebMasterCommonInfo();

        [DataMember]
        public string UnderFunctionIDs = string.Empty;

        /// <summary>
        /// Rebuilds CommonInfo and empties UnderFunctionIDs when they arrive null, as they can
        /// after deserialization. RowStatus is a value type and is left alone.
        /// </summary>
        public void SetDefaultValuesAndCleanData()
        {
            CommonInfo = CommonInfo ?? new LANRERIAWebMasterCommonInfo();
            UnderFunctionIDs = UnderFunctionIDs ?? string.Empty;
        }
    }
}
