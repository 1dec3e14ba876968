/*
 * Serializable result of an item lookup: the stock balance, the posting accounts, tax code data,
 * and rates with other charges, with each nested object created up front.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAOutputFor_GetItemInfo
    {
        [DataMember]
        public double StockBalance;
        [DataMember]
        public LANRERIAPostingGL PostingGL = new LANRERIAPostingGL();
        [DataMember]
        public LANRERIATaxcodeInfo TaxcodeInfo = new LANRERIATaxcodeInfo();
        [DataMember]
        public LANRERIARateAndOtherCharges RateAndOtherCharges = new LANRERIARateAndOtherCharges();
    }
}
