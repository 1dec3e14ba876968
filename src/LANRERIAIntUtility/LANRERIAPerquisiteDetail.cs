using System;
using System.Collections.Generic;
using LANRERIAIntUtility;

namespace LANRERIAIntUtility
{
    public class LANRERIAPerquisiteDetail
    {
        public LANRERIAEmployeeCommonColumns EmpInfo = new LANRERIAEmployeeCommonColumns();
        public string ID = string.Empty;
        public List<LANRERIAWebPerquisiteClaimDetail> lstPerquisite = new List<LANRERIAWebPerquisiteClaimDetail>();
    }
}
