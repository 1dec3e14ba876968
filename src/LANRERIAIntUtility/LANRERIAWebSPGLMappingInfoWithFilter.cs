/*
 * Pairs a LANRERIAWebSPGLMappingFilter with a list of LANRERIAWebSPGLMappingInfo rows in one data
 * contract; both start non-null, and the list starts empty.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIAWebSPGLMappingInfoWithFilter
    {
        [DataMember]
        public LANRERIAWebSPGLMappingFilter Filter = new LANRERIAWebSPGLMappingFilter();

        [DataMember]
        public List<LANRERIAWebSPGLMappingInfo> info_list = new List<LANRERIAWebSPGLMappingInfo>();
    }
}
