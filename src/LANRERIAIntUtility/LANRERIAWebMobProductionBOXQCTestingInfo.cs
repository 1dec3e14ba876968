/*
 * Box QC testing record of a mobile production: shared header, production order and detail,
 * execution order, production line and the FinishSerialNo. Its names are spelled out
 * (ProductionOrder, ExecutionOrder) where sibling production classes use ProdOrder and ExecOrder.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebMobProductionBOXQCTestingInfo
    {
        [DataMember]
        public LANRERIAWebTransactionCommonInfo CommonInfo = new LANRERIAWebTransactionCommonInfo();
        [DataMember]
        public IDName ProductionOrder = new IDName();
        [DataMember]
        public IDName ProductionOrderDetail = new IDName();
        [DataMember]
        public string FinishSerialNo = string.Empty;
        [DataMember]
        public IDName ExecutionOrder = new IDName();
        [DataMember]
        public IDName ProductionLine = new IDName();
    }
}
