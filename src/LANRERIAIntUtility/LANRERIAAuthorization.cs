/*
 * Holds a user's authorization limits and actions as a data contract. It covers back and post
 * dating, credit limit and days, how negative stock, cash and bank balances are handled, budget
 * excess, auto requisition and POS counter access.
 */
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
        /// <summary>
        /// The date and credit-day allowances are ints and the credit limit is a double. All of
        /// them start at 0, as do the enum fields.
        /// </summary>
        [DataMember]
        public int AllowBackDateEntry;
        [DataMember]
        public int AllowPostDateEntry;
        [DataMember]
        public double AllowCreditLimitsExceed;
        [DataMember]
        public int AllowCreditDaysExceed;
        [DataMember]
        public FCAYesNo AllowRecurringPosting;
        [DataMember]
        public FCAYesNo PendingActivityAlertDuration;
        [DataMember]
        public LANRERIARestrictAction NegativeStock;
        [DataMember]
        public LANRERIARestrictAction NegativeCashBalance;
        [DataMember]
        public LANRERIANegativeBankAction NegativeBankBalance;
        [DataMember]
        public LANRERIARestrictAction BudgetExceed;
        [DataMember]
        public FCAYesNo AllowAutoRequisition;
        [DataMember]
        public FCAAllowPOSCounter AllowPOSCounter;
    }
}
