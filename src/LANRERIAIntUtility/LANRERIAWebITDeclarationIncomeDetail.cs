/*
 * One income line of an IT declaration: a free-text description, an amount, and an int approval
 * flag with a remark.
 */
using System;
using System.Collections.Generic;
using LANRERIAIntUtility;

namespace LANRERIAIntUtility
{
    public class LANRERIAWebITDeclarationIncomeDetail
    {
        public double Amount;
        public string ApprovalRemark = string.Empty;
        public int Approved;
        public string Description = string.Empty;
    }
}
