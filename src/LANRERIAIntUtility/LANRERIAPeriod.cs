using System;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// A date range (accounting year, payroll month, leave span ...).
    /// </summary>
    [DataContract]
    public partial class LANRERIAPeriod
    {
        [DataMember]
        public DateTime FromDate = DateTime.MinValue;
        [DataMember]
        public DateTime ToDate = DateTime.MinValue;

        public LANRERIAPeriod()
        {
        }

        public LANRERIAPeriod(DateTime fromDate, DateTime toDate)
        {
            FromDate = fromDate;
            ToDate = toDate;
        }

        public LANRERIAPeriod(LANRERIAPeriod source)
        {
            if (source != null)
            {
                FromDate = source.FromDate;
                ToDate = source.ToDate;
            }
        }

        public LANRERIAPeriod(LANRERIAPeriodString source)
        {
            if (source != null)
            {
                FromDate = LANRERIAConvert.ToDateTime(source.from_period);
                ToDate = LANRERIAConvert.ToDateTime(source.to_period);
            }
        }

        /// <summary>Days in the period, both ends counted.</summary>
        public int Days
        {
            get { return (ToDate.Date - FromDate.Date).Days + 1; }
        }

        /// <summary>Whether the date falls in the period; by date only when bDateOnly.</summary>
        public bool IsCover(DateTime date, bool bDateOnly = true)
        {
            if (bDateOnly)
                return date.Date >= FromDate.Date && date.Date <= ToDate.Date;
            return date >= FromDate && date <= ToDate;
        }

        /// <summary>Whether the whole of the other period lies inside this one; by date only when bDateOnly.</summary>
        public bool IsCover(LANRERIAPeriod period, bool bDateOnly = true)
        {
            if (period == null) return false;
            return IsCover(period.FromDate, bDateOnly) && IsCover(period.ToDate, bDateOnly);
        }
    }

    /// <summary>
    /// A date range as the client sends it, each end as text.
    /// </summary>
    [DataContract]
    public partial class LANRERIAPeriodString
    {
        [DataMember]
        public string from_period = string.Empty;
        [DataMember]
        public string to_period = string.Empty;

        public LANRERIAPeriodString()
        {
        }

        public LANRERIAPeriodString(string fromPeriod, string toPeriod)
        {
            from_period = fromPeriod;
            to_period = toPeriod;
        }
    }
}
