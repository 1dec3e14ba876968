using System;
using System.Collections.Generic;
using System.Linq;
using LANRERIAIntUtility;

namespace LANRERIAIntUtility
{
    public class LANRERIAPerquisiteDetail
    {
        public LANRERIAEmployeeCommonColumns EmpInfo = new LANRERIAEmployeeCommonColumns();
        public string ID = string.Empty;
        // The twenty perquisite slots, read and written by slot (lstPerquisite[index - 1] for index 1..20).
        public List<LANRERIAWebPerquisiteClaimDetail> lstPerquisite = Enumerable.Range(0, 20).Select(i => new LANRERIAWebPerquisiteClaimDetail()).ToList();
    }
}
