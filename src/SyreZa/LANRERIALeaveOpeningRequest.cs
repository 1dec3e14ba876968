using System.Collections.Generic;
using LANRERIAIntUtility;

namespace SyreZa
{
    /// <summary>
    /// The body of Save_LeaveOpening as the host carries it: the employee filter and the opening
    /// balances travel together as one JSON object, since the host takes one complex body per
    /// operation (LeaveID and EffectiveFrom stay in the query).
    /// </summary>
    public class LANRERIALeaveOpeningRequest
    {
        public LANRERIAEmployeeFilter Filter = new LANRERIAEmployeeFilter();
        public List<LANRERIALeaveOpeningDetail> lstDetail = new List<LANRERIALeaveOpeningDetail>();
    }
}
