using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIAWebValueBasedQCParameterInfo
    {
        [DataMember]
        public string ItemID = string.Empty;

        [DataMember]
        public string DetailList = string.Empty;

        public void SetDefaultValuesAndCleanData()
        {
            ItemID = ItemID ?? string.Empty;
            DetailList = DetailList ?? string.Empty;
        }
    }
}
