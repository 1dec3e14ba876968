/*
 * IT deduction master: the common fields and the section and sub-section the deduction falls
 * under.
 */
using System;
using System.Collections.Generic;
using LANRERIAIntUtility;

namespace LANRERIAIntUtility
{
    public class LANRERIAWebITDeductionMasterInfo
    {
        public LANRERIAWebMasterCommonInfo CommonInfo = new LANRERIAWebMasterCommonInfo();
        public ITSection Section;
        public ITSubSection SubSection;
        public LANRERIAWebVoucherAuthorizationInfo InputFor_VoucherAuthorizationInfo()
        {
            // Unlike the other builders, this one passes no CommonInfo, so the request carries
            // none of this record's header.
            return new LANRERIAWebVoucherAuthorizationInfo();
        }
    }
}
