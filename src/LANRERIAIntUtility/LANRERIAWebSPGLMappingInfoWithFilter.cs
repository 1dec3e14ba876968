using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIAWebSPGLMappingInfoWithFilter
    {
        [DataMember]
        public LANRERIAWebInputForItemLevelMapping Filter = new LANRERIAWebInputForItemLevelMapping();

        [DataMember]
        public List<LANRERIAWebSPGLMappingInfo> info_list = new List<LANRERIAWebSPGLMappingInfo>();
    }
}
