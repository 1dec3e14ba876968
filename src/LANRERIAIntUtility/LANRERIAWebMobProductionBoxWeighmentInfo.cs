/*
 * Box weighment record: shared header, the FinishSerialNo, its production order, detail, line and
 * execution order, and the measured Weight.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebMobProductionBoxWeighmentInfo
    {
        [DataMember]
        public LANRERIAWebTransactionCommonInfo CommonInfo = new LANRERIAWebTransactionCommonInfo();
        [DataMember]
        public string FinishSerialNo = string.Empty;
        [DataMember]
        public IDName ProdOrder = new IDName();
        [DataMember]
        public IDName ProdOrderDet = new IDName();
        [DataMember]
        public IDName ProdLineID = new IDName();
        /// <summary>
        /// Weight is a double that starts at 0, so an unset weight looks the same as a zero
        /// reading.
        /// </summary>
        [DataMember]
        public double Weight;
        [DataMember]
        public IDName ExecOrder = new IDName();
    }
}
