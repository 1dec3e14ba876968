/*
 * Configures a tender type master: the tender type, common master fields, three GL and SL posting
 * pairs, CardMaxDigit, a reconciliation level, a verification flag, a finance option, and
 * AllowedDbdPer with DBDItem. The partial class also gains InputFor_GetMasterNumber, which reads
 * CommonInfo.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebTenderTypeMasterInfo
    {
        [DataMember]
        public LANRERIATenderType TenderType;
        [DataMember]
        public LANRERIAWebMasterCommonInfo CommonInfo = new LANRERIAWebMasterCommonInfo();
        [DataMember]
        public IDName PostingGL1 = new IDName();
        [DataMember]
        public IDName PostingSL1 = new IDName();
        [DataMember]
        public IDName PostingGL2 = new IDName();
        [DataMember]
        public IDName PostingSL2 = new IDName();
        [DataMember]
        public IDName PostingGL3 = new IDName();
        [DataMember]
        public IDName PostingSL3 = new IDName();
        [DataMember]
        public int CardMaxDigit;
        [DataMember]
        public LANRERIATenderReconciliationLevel ReconciliationLevel;
        [DataMember]
        public bool PineLabVerification;
        [DataMember]
        public LANRERIATenderFinanceOption FinanceOption;
        [DataMember]
        public double AllowedDbdPer;
        [DataMember]
        public IDName DBDItem = new IDName();
    }
}
