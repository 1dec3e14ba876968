/*
 * A from-to range of doubles. The parameterless constructor leaves both bounds at 0, and the other
 * stores them without checking that From is at most To.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIA_DecimalFromTo
    {
        [DataMember]
        public double From;
        [DataMember]
        public double To;

        public LANRERIA_DecimalFromTo()
        {
        }

        public LANRERIA_DecimalFromTo(double from, double to)
        {
            From = from;
            To = to;
        }
    }
}
