/*
 * Serialized realization document: common transaction info, debit and charges account references,
 * and a list of detail lines.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIATenderRealizationInfo
    {
        [DataMember]
        public LANRERIAWebTransactionCommonInfo CommonInfo = new LANRERIAWebTransactionCommonInfo();
        [DataMember]
        public IDName DebitGL = new IDName();
        [DataMember]
        public IDName DebitSL = new IDName();
        [DataMember]
        public IDName ChargesGL = new IDName();
        [DataMember]
        public IDName ChargesSL = new IDName();
        /// <summary>
        /// Starts as an empty list, so an instance built in code can add lines at once. A
        /// deserialized instance may hold null if the list is missing from the data.
        /// </summary>
        [DataMember]
        public List<LANRERIATenderRealizationDetail> Detail = new List<LANRERIATenderRealizationDetail>();
    }
}
