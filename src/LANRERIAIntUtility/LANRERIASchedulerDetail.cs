using System;
using System.Collections;
using System.Collections.Generic;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// One planned run of a report scheduler: when it runs and the report period it sends.
    /// </summary>
    public class LANRERIASchedulerDetail
    {
        public DateTime ActualExecutionTime;
        public DateTime ReportPeriodFrom;
        public DateTime ReportPeriodTo;

        /// <summary>
        /// The runs between startDate and endDate: Single at each of times (date and time); Weekly on the
        /// given week days and Monthly on the given days of the month, at singleScheduleTime; PerWeek and
        /// PerMonth once a week / a month from startDate, at each of times. Each run reports the Days days
        /// that end lessDays before it, or, when Days is 0, the accounting period up to that day; a period
        /// never starts before the accounting period.
        /// </summary>
        public static List<LANRERIASchedulerDetail> GetSchedulerDetail(DateTime startDate, DateTime endDate, LANRERIASchedulerFrequencyTypeEnum frequency, object periodType,
            List<DateTime> times, DateTime accountingFrom, DateTime accountingTo, DateTime singleScheduleTime, double lessDays, double days, IEnumerable monthDays, List<int> weekDays)
        {
            List<DateTime> runs = new List<DateTime>();
            times = times ?? new List<DateTime>();
            if (frequency == LANRERIASchedulerFrequencyTypeEnum.Single)
            {
                runs.AddRange(times);
            }
            else if (startDate.Date <= endDate.Date)
            {
                List<int> days_of_month = new List<int>();
                if (monthDays != null)
                {
                    foreach (object day in monthDays)
                    {
                        days_of_month.Add(LANRERIAConvert.ToInt32(day));
                    }
                }
                for (DateTime day = startDate.Date; day <= endDate.Date; day = day.AddDays(1))
                {
                    switch (frequency)
                    {
                        case LANRERIASchedulerFrequencyTypeEnum.Weekly:
                            if (weekDays != null && weekDays.Contains((int)day.DayOfWeek))
                            {
                                runs.Add(day + singleScheduleTime.TimeOfDay);
                            }
                            break;
                        case LANRERIASchedulerFrequencyTypeEnum.Monthly:
                            if (days_of_month.Contains(day.Day))
                            {
                                runs.Add(day + singleScheduleTime.TimeOfDay);
                            }
                            break;
                        case LANRERIASchedulerFrequencyTypeEnum.PerWeek:
                            if ((day - startDate.Date).Days % 7 == 0)
                            {
                                times.ForEach(time => runs.Add(day + time.TimeOfDay));
                            }
                            break;
                        case LANRERIASchedulerFrequencyTypeEnum.PerMonth:
                            if (day.Day == Math.Min(startDate.Day, DateTime.DaysInMonth(day.Year, day.Month)))
                            {
                                times.ForEach(time => runs.Add(day + time.TimeOfDay));
                            }
                            break;
                    }
                }
            }

            List<LANRERIASchedulerDetail> list = new List<LANRERIASchedulerDetail>();
            foreach (DateTime run in runs)
            {
                LANRERIASchedulerDetail detail = new LANRERIASchedulerDetail();
                detail.ActualExecutionTime = run;
                detail.ReportPeriodTo = run.Date.AddDays(-lessDays);
                detail.ReportPeriodFrom = days > 0 ? detail.ReportPeriodTo.AddDays(1 - days) : accountingFrom.Date;
                if (detail.ReportPeriodFrom < accountingFrom.Date)
                {
                    detail.ReportPeriodFrom = accountingFrom.Date;
                }
                list.Add(detail);
            }
            return list;
        }
    }
}
