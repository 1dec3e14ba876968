using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    // Part of the document/setup classes that hold it (one shape for every holder).
    [DataContract]
    public partial class LANRERIAAuthorization
    {
        [DataMember]
        public string AllowBackDateEntry = string.Empty;
        [DataMember]
        public string AllowPostDateEntry = string.Empty;
        [DataMember]
        public string AllowCreditLimitsExceed = string.Empty;
        [DataMember]
        public string AllowCreditDaysExceed = string.Empty;
        [DataMember]
        public string AllowRecurringPosting = string.Empty;
        [DataMember]
        public string PendingActivityAlertDuration = string.Empty;
        [DataMember]
        public string NegativeStock = string.Empty;
        [DataMember]
        public string NegativeCashBalance = string.Empty;
        [DataMember]
        public string NegativeBankBalance = string.Empty;
        [DataMember]
        public string BudgetExceed = string.Empty;
        [DataMember]
        public string AllowAutoRequisition = string.Empty;
        [DataMember]
        public string AllowPOSCounter = string.Empty;
    }
}
