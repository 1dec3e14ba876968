/*
 * The result of a card terminal transaction: transaction and approval codes, host response, card
 * number, holder and type, merchant and terminal IDs, reference number and amount. Text members
 * start empty and Amount starts at 0, so an unfilled result serializes as blanks rather than
 * nulls.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    // Part of the document/setup classes that hold it (one shape for every holder).
    [DataContract]
    public partial class LANRERIApineLabResult
    {
        [DataMember]
        public string Transid = string.Empty;
        /// <summary>
        /// A DataMember without a Name uses the field name on the wire, so the lower-case spelling
        /// of approvalcode is part of the contract. Renaming the field changes the member's wire
        /// name.
        /// </summary>
        [DataMember]
        public string approvalcode = string.Empty;
        [DataMember]
        public string HostResponse = string.Empty;
        [DataMember]
        public string CardNo = string.Empty;
        [DataMember]
        public string CardHolder = string.Empty;
        [DataMember]
        public string CardType = string.Empty;
        [DataMember]
        public string MerchantID = string.Empty;
        [DataMember]
        public string RRNo = string.Empty;
        [DataMember]
        public double Amount;
        [DataMember]
        public string TerminalID = string.Empty;
    }
}
