/*
 * One schedule entry of an order as a data contract: a date, month and year, a branch and godown,
 * a quantity, and a cancel flag held as an int.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIAWebOrderScheduling
    {
        [DataMember]
        public string ScheduleDate = string.Empty;

        [DataMember]
        public int Month;

        [DataMember]
        public int Year;

        [DataMember]
        public IDName Branch = new IDName();

        [DataMember]
        public IDName Godown = new IDName();

        [DataMember]
        public double Qty;

        [DataMember]
        public int CancelFlag;
    }
}
