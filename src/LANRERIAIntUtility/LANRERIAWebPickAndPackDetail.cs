/*
 * Holds one item line for pick and pack: item and sub-item, unit, sub-detail attributes, and a
 * quantity kept as a string that is neither validated nor parsed here.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIAWebPickAndPackDetail
    {
        [DataMember]
        public IDName Item = new IDName();

        [DataMember]
        public IDName SubItem = new IDName();

        [DataMember]
        public string Quantity = string.Empty;

        [DataMember]
        public LANRERIAWebAttributes SubDetAttribute = new LANRERIAWebAttributes();

        [DataMember]
        public IDName Unit = new IDName();
    }
}
