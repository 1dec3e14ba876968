/*
 * Serializable opening bill row with DDBNo, BillNo, a string BillDate and a double Amount; every
 * string starts empty and Amount starts at 0.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// One opening duty-drawback bill.
    /// </summary>
    [DataContract]
    public class LANRERIAWebOpeningDDBReceivableDetail
    {
        [DataMember] public string ID = string.Empty;
        [DataMember] public string DDBNo = string.Empty;
        [DataMember] public string BillNo = string.Empty;
        [DataMember] public string BillDate = string.Empty;
        [DataMember] public double Amount;
    }
}
