/*
 * One row of a GST adjustment: RowType marks which row it is, followed by integrated, central,
 * state and cess tax amounts, interest, late fee, cash paid and a total adjusted.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebGSTAdjustmentDetail
    {
        [DataMember]
        public GSTAdjustmentRowType RowType;
        [DataMember]
        public double IntegratedTax;
        [DataMember]
        public double CentralTax;
        [DataMember]
        public double StateTax;
        [DataMember]
        public double Cess;
        [DataMember]
        public double Interest;
        [DataMember]
        public double LateFee;
        [DataMember]
        public double PaidInCash;
        /// <summary>
        /// TotalAdjusted is a stored field, not a sum of the columns above, so it may not match
        /// them.
        /// </summary>
        [DataMember]
        public double TotalAdjusted;
    }
}
