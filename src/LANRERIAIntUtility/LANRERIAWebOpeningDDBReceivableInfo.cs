using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// Opening duty-drawback receivables of a division/branch: the ledger they post to and the bills.
    /// </summary>
    [DataContract]
    public class LANRERIAWebOpeningDDBReceivableInfo
    {
        [DataMember] public LANRERIAWebTransactionCommonInfo CommonInfo = new LANRERIAWebTransactionCommonInfo();
        [DataMember] public IDName DDBReceivableGL = new IDName();
        [DataMember] public IDName DDBReceivableSL = new IDName();
        [DataMember] public string DeleteIDs = string.Empty;
        [DataMember] public List<LANRERIAWebOpeningDDBReceivableDetail> Detail = new List<LANRERIAWebOpeningDDBReceivableDetail>();
    }
}
