/*
 * Mobile production assembling transaction: shared header, ProdOrder and ProdOrderDet, ExecOrder
 * and ProdLine, a SerialNo, and child part rows in Detail.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebMobProductionAssembling
    {
        [DataMember]
        public LANRERIAWebTransactionCommonInfo CommonInfo = new LANRERIAWebTransactionCommonInfo();
        [DataMember]
        public IDName ProdOrder = new IDName();
        [DataMember]
        public IDName ProdOrderDet = new IDName();
        [DataMember]
        public string SerialNo = string.Empty;
        [DataMember]
        public IDName ExecOrder = new IDName();
        [DataMember]
        public IDName ProdLine = new IDName();
        [DataMember]
        public List<LANRERIAWebMobProductionAssemblingDetail> Detail = new List<LANRERIAWebMobProductionAssemblingDetail>();
        /// <summary>
        /// HandSetTransferToTRC is a plain flag, false unless set.
        /// </summary>
        [DataMember]
        public bool HandSetTransferToTRC;
    }
}
