using System;
using SyreZa;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// Picks the targets of one template for one period: the financial year starting in ForYear, or the dates
    /// FromDate to ToDate for variable and weekly templates.
    /// </summary>
    public class LANRERIAWebTargetFilter
    {
        public string TemplateID { get; set; }
        public int ForYear { get; set; }
        public string FromDate { get; set; }
        public string ToDate { get; set; }

        /// <summary>
        /// The criterion on EtTarget's FromDate/ToDate that takes in every row SaveTargetData writes for this filter
        /// under the given periodicity.
        /// </summary>
        public string GetCrit(LANRERIATargetComponentPeriodicity Periodicity)
        {
            DateTime From;
            DateTime To;
            switch (Periodicity)
            {
                case LANRERIATargetComponentPeriodicity.Variable:
                    From = LANRERIAConvert.ToDateTimeFromString(FromDate);
                    To = LANRERIAConvert.ToDateTimeFromString(ToDate);
                    break;
                case LANRERIATargetComponentPeriodicity.Financial_Year_Weekly:
                    DateTime Start = LANRERIAConvert.ToDateTimeFromString(FromDate);
                    int Week = LANRERIAConvert.GetWeekNumber(Start);
                    From = new DateTime(Start.Year, 4, 1).AddDays(7 * (Week - 1));
                    To = From.AddDays(7 * 20 - 1);
                    break;
                default:
                    From = new DateTime(ForYear, 4, 1, 0, 0, 0);
                    To = new DateTime(ForYear + 1, 3, 31, 23, 59, 59);
                    break;
            }
            return "FromDate >= " + FWUtilityFunction.GetDate(From.Date) + " And ToDate <= " + FWUtilityFunction.GetDate(To.Date.AddDays(1).AddSeconds(-1));
        }
    }
}
