/*
 * Defines a target template for data contract transfer: its ID and name, what targets are based on
 * and for, the periodicity, and a component choice for each of two levels.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebTargetTemplate
    {
        [DataMember]
        public LANRERIATargetComponentPeriodicity Periodicity;
        [DataMember]
        public LANRERIATargetComponentLevel Level2;
        [DataMember]
        public LANRERIATargetComponentLevel Level1;
        [DataMember]
        public string ID = string.Empty;
        [DataMember]
        public string Name = string.Empty;
        [DataMember]
        public string TargetBasedOn = string.Empty;
        [DataMember]
        public string TargetFor = string.Empty;
    }
}
