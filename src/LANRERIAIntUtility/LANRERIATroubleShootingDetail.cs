/*
 * One employee's troubleshooting entry: the employee's common columns, their remark, an approval
 * status and an approval remark. Strings start empty and EmpInfo is created at construction.
 */
using System;
using System.Collections.Generic;
using LANRERIAIntUtility;

namespace LANRERIAIntUtility
{
    public class LANRERIATroubleShootingDetail
    {
        public string ApprovalRemark = string.Empty;
        public LANRERIAApprovalStatus ApprovalStatus;
        public LANRERIAEmployeeCommonColumns EmpInfo = new LANRERIAEmployeeCommonColumns();
        public string EmployeeRemark = string.Empty;
        public string ID = string.Empty;
    }
}
