using System;
using System.Collections.Generic;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// What a ledger line of a voucher is checked against: the voucher (type, id, branch, date), all its lines, the
    /// line's position, and the company, document and ledger-attribute setups.
    /// </summary>
    public class LANRERIAInputFor_LedgerDetailValidation
    {
        public LANRERIAMenuMaster vtype { get; set; }
        public string VoucherID { get; set; }
        public string BranchID { get; set; }
        public string VoucherDate { get; set; }
        public int ClickedRowSequence { get; set; }
        public bool IsGridEdit { get; set; }
        public bool IsSubPartyApplicable { get; set; }
        public List<LANRERIAWebDocLedgerDetail> lstDetails { get; set; }
        public FCANCompanyDivisionSetup CompanyDivisionSetup { get; set; }
        public LANRERIADocumentProperty DocumentProperty { get; set; }
        public FCANDocumentSetupForUse DocumentSetup { get; set; }
        public List<LANRERIAWebGLAttributeSetupInfo> GLAttributeSetup { get; set; }

        public LANRERIAInputFor_LedgerDetailValidation()
        {
            lstDetails = new List<LANRERIAWebDocLedgerDetail>();
            GLAttributeSetup = new List<LANRERIAWebGLAttributeSetupInfo>();
        }
    }
}
