using System;
using System.Collections.Generic;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// POS tender handover of one branch for one day: per tender, the amount handed over and where it is posted.
    /// </summary>
    public class LANRERIAWebTenderHandoverInfo
    {
        public LANRERIAWebTransactionCommonInfo CommonInfo { get; set; }
        public List<LANRERIAWebTenderHandoverDetailInfo> Detail { get; set; }

        public LANRERIAWebTenderHandoverInfo()
        {
            CommonInfo = new LANRERIAWebTransactionCommonInfo();
            Detail = new List<LANRERIAWebTenderHandoverDetailInfo>();
        }
    }

    /// <summary>
    /// One tender's handover line.
    /// </summary>
    public class LANRERIAWebTenderHandoverDetailInfo
    {
        public IDName Tender { get; set; }
        public IDName PostingGL { get; set; }
        public IDName PostingSL { get; set; }
        public IDName Bank { get; set; }
        public double Handover { get; set; }
        public string Remark { get; set; }

        public LANRERIAWebTenderHandoverDetailInfo()
        {
            Tender = new IDName();
            PostingGL = new IDName();
            PostingSL = new IDName();
            Bank = new IDName();
            Remark = string.Empty;
        }
    }
}
