using System;
using System.Collections.Generic;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// An item line to check (FWDataFunctions.ValidateItemDetailInput) and what it is checked against: the document,
    /// all its lines, the line's position, and the document's warehouse, brand,
    /// currency, party and POS counter.
    /// </summary>
    public class LANRERIAValidateItemDetailInput
    {
        public LANRERIAWebTransactionCommonInfo CommonInfo { get; set; }
        public LANRERIAWebDocItemDetail Detail { get; set; }
        public List<LANRERIAWebDocItemDetail> ListDetail { get; set; }
        public bool IsGridEdit { get; set; }
        public int ClickedRowSequence { get; set; }
        public InvoiceType InvType { get; set; }
        public LANRERIAMenuMaster DynamicParentType { get; set; }
        public LANRERIAMakeTo MakeTo { get; set; }
        public LANRERIAWebCounterMasterInfo CounterProperty { get; set; }
        public string GodownID { get; set; }
        public string BrandID { get; set; }
        public string CurrencyID { get; set; }
        public string PartyID { get; set; }
        public string SubPartyID { get; set; }

        public LANRERIAValidateItemDetailInput()
        {
            CommonInfo = new LANRERIAWebTransactionCommonInfo();
        }

        public LANRERIAValidateItemDetailInput(LANRERIAWebTransactionCommonInfo commonInfo)
        {
            CommonInfo = commonInfo ?? new LANRERIAWebTransactionCommonInfo();
        }
    }
}
