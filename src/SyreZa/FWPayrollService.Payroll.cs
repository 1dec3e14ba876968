using LANRERIAIntUtility;

namespace SyreZa
{
    public partial class FWPayrollService
    {
        /// <summary>
        /// Save_LeaveOpening with the filter and the balances in one request body; the saving is
        /// the four-argument Save_LeaveOpening's. A missing body answers InvalidInput, as a missing
        /// filter or list does there.
        /// </summary>
        public LANRERIAServiceRetObject Save_LeaveOpening(string LeaveID, string EffectiveFrom, LANRERIALeaveOpeningRequest Request)
        {
            if (Request == null)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: Request"));
            }

            return Save_LeaveOpening(LeaveID, EffectiveFrom, Request.Filter, Request.lstDetail);
        }
    }
}
