/*
 * Links one item under a map master to a GL and SL pair and to a separate ReturnGL and ReturnSL
 * pair, as a data contract.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIAWebSPGLMappingInfo
    {
        [DataMember]
        public IDName Item = new IDName();

        [DataMember]
        public IDName MapMaster = new IDName();

        [DataMember]
        public IDName GL = new IDName();

        [DataMember]
        public IDName SL = new IDName();

        [DataMember]
        public IDName ReturnGL = new IDName();

        [DataMember]
        public IDName ReturnSL = new IDName();

        /// <summary>
        /// An int code carried together with its display text in GLMappingTypeName; nothing here
        /// keeps the two in step.
        /// </summary>
        [DataMember]
        public int GLMappingType;

        [DataMember]
        public string GLMappingTypeName = string.Empty;
    }
}
