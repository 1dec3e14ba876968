/*
 * Data for a fix deposit encashment transaction: the shared transaction header in CommonInfo,
 * IDName pairs for the bank, FD, TDS and interest GL and SL accounts, and four amounts. The class
 * is partial so that LANRERIAWebInfoMethods.cs can add its authorization builder.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebFixDepositEncashInfo
    {
        [DataMember]
        public LANRERIAWebTransactionCommonInfo CommonInfo = new LANRERIAWebTransactionCommonInfo();
        [DataMember]
        public IDName BankGL = new IDName();
        [DataMember]
        public IDName FDGL = new IDName();
        [DataMember]
        public IDName FDSL = new IDName();
        [DataMember]
        public IDName BankSL = new IDName();
        [DataMember]
        public IDName TDSGL = new IDName();
        [DataMember]
        public IDName TDSSL = new IDName();
        [DataMember]
        public IDName InterestGL = new IDName();
        [DataMember]
        public IDName InterestSL = new IDName();
        /// <summary>
        /// No code here relates MaturityAmount, TDSAmount, FDAmount and InterestAmount to each
        /// other; each is stored as sent.
        /// </summary>
        [DataMember]
        public double MaturityAmount;
        [DataMember]
        public double TDSAmount;
        [DataMember]
        public double FDAmount;
        [DataMember]
        public double InterestAmount;
    }
}
