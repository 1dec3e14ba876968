/*
 * GST adjustment document: a transaction header and its adjustment rows. LANRERIAWebInfoMethods.cs
 * adds the authorization builder.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebGSTAdjustmentInfo
    {
        [DataMember]
        public LANRERIAWebTransactionCommonInfo CommonInfo = new LANRERIAWebTransactionCommonInfo();
        [DataMember]
        public List<LANRERIAWebGSTAdjustmentDetail> Detail = new List<LANRERIAWebGSTAdjustmentDetail>();
    }
}
