/*
 * Leave master definition. It holds leave type, applicability, indemnity and deduction settings,
 * and the calculation, encash and full-final formula strings. It also holds service-period values,
 * Ledger and SubLedger references, and three separate slab benefit lists (general, indemnity and
 * resignation), each starting empty. InputFor_GetMasterNumber reads only CommonInfo, and
 * InputFor_VoucherAuthorizationInfo uses the parameterless constructor, so no field of this class
 * reaches authorization.
 */
using System;
using System.Collections.Generic;
using LANRERIAIntUtility;

namespace LANRERIAIntUtility
{
    public class LANRERIAWebLeaveMasterInfo
    {
        /// <summary>
        /// AfterSOP, BeforeSOP and SOPYears are stored independently; no relation between them is
        /// enforced here.
        /// </summary>
        public double AfterSOP;
        public double BeforeSOP;
        public string Calculation = string.Empty;
        public LANRERIAYesNo Cashable;
        public LANRERIAWebMasterCommonInfo CommonInfo = new LANRERIAWebMasterCommonInfo();
        public int ContinueLeave;
        public LANRERIALeaveDeductionBasedOn DeductionBasedOn;
        /// <summary>
        /// DivisionIDs is a single string rather than a list, and this class neither splits nor
        /// checks it.
        /// </summary>
        public string DivisionIDs = string.Empty;
        public string EncashCalculation = string.Empty;
        public string FullFinalCalculation = string.Empty;
        public List<LANRERIALeaveSlabBenefitDetail> IndemnitySlabBenefitDetail = new List<LANRERIALeaveSlabBenefitDetail>();
        public LANRERIALeaveApplicable LeaveApplicable;
        public LANRERIALeaveIndemnity LeaveIndemnity;
        public LANRERIALeaveType LeaveType;
        public IDName Ledger = new IDName();
        public double Numbers;
        public List<LANRERIALeaveSlabBenefitDetail> ResignationSlabBenefitDetail = new List<LANRERIALeaveSlabBenefitDetail>();
        public int SOPYears;
        public List<LANRERIALeaveSlabBenefitDetail> SlabBenefitDetail = new List<LANRERIALeaveSlabBenefitDetail>();
        public IDName SubLedger = new IDName();
        public LANRERIAYesNo Transferable;
        public LANRERIAInputFor_GetMasterNumber InputFor_GetMasterNumber()
        {
            return CommonInfo.InputFor_GetMasterNumber();
        }
        public LANRERIAWebVoucherAuthorizationInfo InputFor_VoucherAuthorizationInfo()
        {
            return new LANRERIAWebVoucherAuthorizationInfo();
        }
    }
}
