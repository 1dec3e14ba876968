/*
 * Finishing and packaging transaction of a mobile production, with FinishSerialNo and the
 * production order, detail, line and execution order. ScanNow and AlreadyScanned are lists of the
 * same detail type, so a row can move from one to the other without conversion; both start empty
 * on a constructed instance.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebMobProductionFinishingAndPackaging
    {
        [DataMember]
        public LANRERIAWebTransactionCommonInfo CommonInfo = new LANRERIAWebTransactionCommonInfo();
        [DataMember]
        public List<LANRERIAWebMobProductionFinishingAndPackagingDetail> ScanNow = new List<LANRERIAWebMobProductionFinishingAndPackagingDetail>();
        [DataMember]
        public string FinishSerialNo = string.Empty;
        [DataMember]
        public IDName ProdOrder = new IDName();
        [DataMember]
        public IDName ProdOrderDet = new IDName();
        [DataMember]
        public IDName ProdLineID = new IDName();
        [DataMember]
        public IDName ExecOrder = new IDName();
        /// <summary>
        /// HandSetTransferToTRC matches the flag on LANRERIAWebMobProductionAssembling; both
        /// default to false.
        /// </summary>
        [DataMember]
        public bool HandSetTransferToTRC;
        [DataMember]
        public List<LANRERIAWebMobProductionFinishingAndPackagingDetail> AlreadyScanned = new List<LANRERIAWebMobProductionFinishingAndPackagingDetail>();
    }
}
