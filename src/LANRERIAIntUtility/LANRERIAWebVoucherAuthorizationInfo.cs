/*
 * The record an approval step works on for one document. It holds the status, the document's
 * identity (DocID, DocType, DocTypeName, VDate, CombineVoucherNumber), the amount, the level
 * counters, two remarks, and the organisational dimensions as IDName pairs. Other info classes
 * build one through a constructor that takes either a transaction or a master CommonInfo, so both
 * kinds of header feed this one shape. All reference members start non-null.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebVoucherAuthorizationInfo
    {
        [DataMember]
        public LANRERIAApprovalStatus Status;
        [DataMember]
        public IDName Division = new IDName();
        [DataMember]
        public string DocID = string.Empty;
        [DataMember]
        public LANRERIAMenuMaster DocType;
        /// <summary>
        /// VDate is kept as text, not as a DateTime.
        /// </summary>
        [DataMember]
        public string VDate = string.Empty;
        [DataMember]
        public double Amount;
        /// <summary>
        /// currentLevel, NoOfLevel and MoveBackLevel are plain ints with no range check here.
        /// Nothing in this class keeps currentLevel within NoOfLevel.
        /// </summary>
        [DataMember]
        public int currentLevel;
        [DataMember]
        public string CombineVoucherNumber = string.Empty;
        [DataMember]
        public IDName Branch = new IDName();
        [DataMember]
        public IDName Brand = new IDName();
        [DataMember]
        public IDName Department = new IDName();
        [DataMember]
        public IDName Project = new IDName();
        [DataMember]
        public IDName Employee = new IDName();
        [DataMember]
        public IDName Party = new IDName();
        [DataMember]
        public int NoOfLevel;
        [DataMember]
        public string Remark = string.Empty;
        [DataMember]
        public string VoucherException = string.Empty;
        [DataMember]
        public IDName Classification = new IDName();
        [DataMember]
        public IDName Godown = new IDName();
        [DataMember]
        public IDName Top1ItemGroup = new IDName();
        [DataMember]
        public IDName Salesman = new IDName();
        [DataMember]
        public string DocTypeName = string.Empty;
        /// <summary>
        /// AuthRemark is a separate member from Remark, so setting one leaves the other unchanged.
        /// </summary>
        [DataMember]
        public string AuthRemark = string.Empty;
        [DataMember]
        public IDName RequestedUser = new IDName();
        [DataMember]
        public int MoveBackLevel;
    }
}
