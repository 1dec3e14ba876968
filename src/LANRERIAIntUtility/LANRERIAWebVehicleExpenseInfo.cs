/*
 * A vehicle expense as a data contract: the shared transaction header, the debit GL and SL, the
 * cash or bank GL and SL, and TotalCost as a double. Every reference member starts as an empty
 * instance.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebVehicleExpenseInfo
    {
        [DataMember]
        public LANRERIAWebTransactionCommonInfo CommonInfo = new LANRERIAWebTransactionCommonInfo();
        [DataMember]
        public IDName CashBankGL = new IDName();
        [DataMember]
        public IDName DebitGL = new IDName();
        [DataMember]
        public IDName DebitSL = new IDName();
        [DataMember]
        public IDName CashBankSL = new IDName();
        [DataMember]
        public double TotalCost;
    }
}
