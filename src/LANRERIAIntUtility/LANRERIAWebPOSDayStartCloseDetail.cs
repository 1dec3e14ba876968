using System;
using System.Collections.Generic;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// One tender of a POS day start, shift handover or day end: its opening, the day's sales and payments, the
    /// closing worked out, the ledger balance and what was declared (with the notes counted).
    /// </summary>
    public class LANRERIAWebPOSDayStartCloseDetail
    {
        public IDName Tender { get; set; }
        public IDName TenderType { get; set; }
        public double GLBalance { get; set; }
        public double Opening { get; set; }
        public double Sales { get; set; }
        public double Payment { get; set; }
        public double Closing { get; set; }
        public double Declared { get; set; }
        public List<LANRERIAWebDenominationDetail> Denomination { get; set; }

        public LANRERIAWebPOSDayStartCloseDetail()
        {
            Tender = new IDName();
            TenderType = new IDName();
            Denomination = new List<LANRERIAWebDenominationDetail>();
        }
    }

    /// <summary>
    /// How many notes or coins of one denomination were counted.
    /// </summary>
    public class LANRERIAWebDenominationDetail
    {
        public double Denomination { get; set; }
        public double Number { get; set; }
    }
}
