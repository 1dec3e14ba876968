/*
 * One deduction line of an IT declaration: the deduction as an IDName, an amount, and an int
 * approval flag with a remark.
 */
using System;
using System.Collections.Generic;
using LANRERIAIntUtility;

namespace LANRERIAIntUtility
{
    public class LANRERIAWebITDeclarationDeductionDetail
    {
        public double Amount;
        public string ApprovalRemark = string.Empty;
        public int Approved;
        public IDName Deduction = new IDName();
    }
}
