using System;

namespace LANRERIAIntUtility
{
    /// <summary>One rating a customer gave in a POS feedback: the indicator and its points.</summary>
    public class LANRERIAWebPOSCustomerFeedbackDetail
    {
        public string IndicatorID { get; set; }
        public int Points { get; set; }
    }

    /// <summary>The item (with its group, sub-group and unit, and the order line) a customer complaint is about.</summary>
    public class LANRERIAWebCRMCustomerComplaintDetail
    {
        public string OrderItemID { get; set; }
        public IDName Item { get; set; }
        public IDName ItemGroup { get; set; }
        public IDName ItemSubGroup { get; set; }
        public IDName Unit { get; set; }

        public LANRERIAWebCRMCustomerComplaintDetail()
        {
            Item = new IDName();
            ItemGroup = new IDName();
            ItemSubGroup = new IDName();
            Unit = new IDName();
        }
    }

    /// <summary>One expense of a meeting: what, how many, at what rate, for how much.</summary>
    public class LANRERIAWebMeetingExpenseDetail
    {
        public string Expense { get; set; }
        public double Qty { get; set; }
        public double Rate { get; set; }
        public double Amount { get; set; }
    }

    /// <summary>One line of an expense budget request.</summary>
    public class LANRERIAWebExpenseBudgetRequestDetail
    {
        public string ID { get; set; }
        public string Description { get; set; }
        public string Remark { get; set; }
        public double Qty { get; set; }
        public double Rate { get; set; }
        public double Amount { get; set; }
    }
}
