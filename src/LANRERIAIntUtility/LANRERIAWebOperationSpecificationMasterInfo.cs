using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIAWebOperationSpecificationMasterInfo
    {
        [DataMember]
        public string OperationID = string.Empty;

        [DataMember]
        public string ControlDetail = string.Empty;

        [DataMember]
        public string DependancyDetail = string.Empty;

        public void SetDefaultValuesAndCleanData()
        {
            OperationID = OperationID ?? string.Empty;
            ControlDetail = ControlDetail ?? string.Empty;
            DependancyDetail = DependancyDetail ?? string.Empty;
        }
    }
}
