/*
 * Fix deposit transaction data: the transaction header, bank and FD account pairs, an Amount and
 * an IsRenewed flag. The class is partial so that LANRERIAWebInfoMethods.cs can add its
 * authorization builder.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebFixDepositInfo
    {
        [DataMember]
        public LANRERIAWebTransactionCommonInfo CommonInfo = new LANRERIAWebTransactionCommonInfo();
        [DataMember]
        public IDName BankGL = new IDName();
        /// <summary>
        /// IsRenewed is a bare flag and changes nothing inside this class.
        /// </summary>
        [DataMember]
        public bool IsRenewed;
        [DataMember]
        public IDName FDGL = new IDName();
        [DataMember]
        public IDName FDSL = new IDName();
        [DataMember]
        public IDName BankSL = new IDName();
        [DataMember]
        public double Amount;
    }
}
