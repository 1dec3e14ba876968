/*
 * One slab of a cash discount scheme: an int UptoDays paired with a double DiscountPercentage.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebCashDiscountDetail
    {
        [DataMember]
        public int UptoDays;
        [DataMember]
        public double DiscountPercentage;
    }
}
