/*
 * Holds the TDS figures for one document: the section, the gross amount, and a rate with its
 * amount for TDS, EDU, cess and surcharge. It also holds the TDS ledger and sub-ledger, the
 * advance and the net amount. Nested objects for WCT, ESI, PF, cash discount and currency
 * fluctuation group further adjustments. Nothing here computes an amount from its rate, so callers
 * must keep rates, amounts and NetAmount consistent.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebTDSInfo
    {
        [DataMember]
        public double TotalTDS;
        [DataMember]
        public IDName Section = new IDName();
        [DataMember]
        public string ID = string.Empty;
        [DataMember]
        public double GrossAmount;
        [DataMember]
        public double TDSRate;
        [DataMember]
        public double TDSAmount;
        [DataMember]
        public double EDURate;
        [DataMember]
        public double EDUAmount;
        [DataMember]
        public double CessRate;
        [DataMember]
        public double CessAmount;
        [DataMember]
        public double SurchargeRate;
        [DataMember]
        public double SurchargeAmount;
        [DataMember]
        public IDName TDSLedger = new IDName();
        [DataMember]
        public IDName TDSSubLedger = new IDName();
        [DataMember]
        public double Advance;
        [DataMember]
        public double NetAmount;
        [DataMember]
        public LANRERIAWCT WCT = new LANRERIAWCT();
        [DataMember]
        public LANRERIAESI ESI = new LANRERIAESI();
        [DataMember]
        public LANRERIAPF PF = new LANRERIAPF();
        [DataMember]
        public LANRERIACashDiscount CashDiscount = new LANRERIACashDiscount();
        [DataMember]
        public LANRERIACurrencyFluctuation CurrencyFluctuation = new LANRERIACurrencyFluctuation();
    }
}
