/*
 * One employee's row in an IT declaration run: the declared Amount and Description, the approval
 * flag and remark, and the TDS, Surcharge, EDUCess, HRA, PF and Taxable figures. Strings start
 * empty and numbers start at 0.
 */
using System;
using System.Collections.Generic;
using LANRERIAIntUtility;

namespace LANRERIAIntUtility
{
    public class LANRERIAITDeclarationProcessDetail
    {
        public double Amount;
        public string ApprovalRemark = string.Empty;
        public bool Approved;
        public string Description = string.Empty;
        public double EDUCess;
        public IDName Employee = new IDName();
        public double HRA;
        public string ID = string.Empty;
        public double PF;
        public double Surcharge;
        public double TDS;
        public double Taxable;
        public string Type = string.Empty;
    }
}
