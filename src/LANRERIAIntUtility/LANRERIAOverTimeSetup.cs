using System;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    // The overtime rule of the payroll setup (stored as one "a,b,c,..." value, read in this order).
    [DataContract]
    public partial class LANRERIAOverTimeSetup
    {
        [DataMember]
        public LANRERIAOverTimeEnum OverTimeFor;
        [DataMember]
        public LANRERIAOverTimeEnum NegetiveOverTime;
        [DataMember]
        public string Calculation = string.Empty;
        [DataMember]
        public int HoursPerDay;
        [DataMember]
        public LANRERIADaysInMonth DaysInMonth;
        [DataMember]
        public int Days;
        [DataMember]
        public double MinimumOTHrs;
        [DataMember]
        public LANRERIARoundOFF RoundOff;
    }
}
