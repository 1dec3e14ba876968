/*
 * Data contract for a journal voucher: the transaction-level common fields plus a list of ledger
 * detail lines, which starts empty rather than null.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebJournalVoucherInfo
    {
        [DataMember]
        public LANRERIAWebTransactionCommonInfo CommonInfo = new LANRERIAWebTransactionCommonInfo();
        [DataMember]
        public List<LANRERIAWebDocLedgerDetail> Detail = new List<LANRERIAWebDocLedgerDetail>();
    }
}
