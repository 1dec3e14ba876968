/*
 * One serialized realization line: realized amount, charges, three IDName references each created
 * at construction, and a remark.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIATenderRealizationDetail
    {
        /// <summary>
        /// Realization and Charges are separate doubles. Nothing here adds or nets them.
        /// </summary>
        [DataMember]
        public double Realization;
        [DataMember]
        public double Charges;
        [DataMember]
        public IDName GL = new IDName();
        [DataMember]
        public IDName SL = new IDName();
        [DataMember]
        public IDName Store = new IDName();
        [DataMember]
        public string Remark = string.Empty;
    }
}
