/*
 * One unpaid bill carried into opening balances, with its Party, SubParty, Branch, Division,
 * Project, WorkOrder, Site and Salesman. The bill number is split into Prefix, BillNo and Suffix,
 * and the money appears as FC_Amount, Amount, ConversionRate and BillNetAmount.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebOpeningUnPaidBillsDetail
    {
        [DataMember]
        public IDName Currency = new IDName();
        [DataMember]
        public IDName Item = new IDName();
        [DataMember]
        public string Prefix = string.Empty;
        [DataMember]
        public string BillNo = string.Empty;
        [DataMember]
        public string Suffix = string.Empty;
        /// <summary>
        /// FC_Amount, Amount and ConversionRate are stored separately; nothing here recomputes one
        /// from the others.
        /// </summary>
        [DataMember]
        public double FC_Amount;
        [DataMember]
        public double Amount;
        [DataMember]
        public double ConversionRate;
        [DataMember]
        public string BillDate = string.Empty;
        /// <summary>
        /// ID is a Guid, so an unset bill carries Guid.Empty rather than null.
        /// </summary>
        [DataMember]
        public Guid ID;
        [DataMember]
        public IDName Party = new IDName();
        [DataMember]
        public IDName SubParty = new IDName();
        [DataMember]
        public IDName Branch = new IDName();
        [DataMember]
        public IDName Division = new IDName();
        /// <summary>
        /// BillDate, DueDate and RefDate are strings; no date parsing or order check happens here.
        /// </summary>
        [DataMember]
        public string DueDate = string.Empty;
        [DataMember]
        public string RefNo = string.Empty;
        [DataMember]
        public string RefDate = string.Empty;
        /// <summary>
        /// DrCr is an int with no range check here.
        /// </summary>
        [DataMember]
        public int DrCr;
        [DataMember]
        public IDName Salesman = new IDName();
        /// <summary>
        /// BillNetAmount is kept alongside Amount; this class derives neither from the other.
        /// </summary>
        [DataMember]
        public double BillNetAmount;
        [DataMember]
        public IDName Project = new IDName();
        [DataMember]
        public IDName WorkOrder = new IDName();
        [DataMember]
        public IDName Site = new IDName();
    }
}
