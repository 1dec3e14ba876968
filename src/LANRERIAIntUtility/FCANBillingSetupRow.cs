/*
 * Describes one billing-charge line of a billing setup as a serialized data contract. It holds
 * flags, a calculation string, rate and rounding options, a default rate and two posting ledgers.
 * Enum and YesNo settings carry the choices, and the ledgers are created with the row. The only
 * logic is a read-only alias over ApplyUserRights.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class FCANBillingSetupRow
    {
        [DataMember]
        public bool ItemWise;
        [DataMember]
        public bool InclusiveInRate;
        /// <summary>
        /// Calculation is stored as free text. Nothing here parses or checks it.
        /// </summary>
        [DataMember]
        public string Calculation = string.Empty;
        [DataMember]
        public string Alias = string.Empty;
        [DataMember]
        public LANRERIAMiscCharges ComponentIndex;
        [DataMember]
        public LANRERIABillSetupRateMapping RateMappingOn;
        [DataMember]
        public string Description = string.Empty;
        [DataMember]
        public string Component = string.Empty;
        /// <summary>
        /// RoundOff and RateDecimal share the FCABillSetupRoundOff type, so both draw from the same
        /// set of options.
        /// </summary>
        [DataMember]
        public FCABillSetupRoundOff RoundOff;
        [DataMember]
        public FCABillSetupRoundOff RateDecimal;
        /// <summary>
        /// DefaultRate starts at 0 until it is set.
        /// </summary>
        [DataMember]
        public double DefaultRate;
        [DataMember]
        public LANRERIABillSetupAddDeduct AddDeduct;
        [DataMember]
        public LANRERIAQuantityAmount QtyAmount;
        [DataMember]
        public LANRERIAYesNo SeperateLedger;
        [DataMember]
        public LANRERIAYesNo ApplyUserRights;
        /// <summary>
        /// Both ledgers are created with the row, so they are never null right after construction.
        /// </summary>
        [DataMember]
        public LANRERIALedger PostingLedger = new LANRERIALedger();
        [DataMember]
        public LANRERIACapitalGoodsLedger CapitalGoodsLedger = new LANRERIACapitalGoodsLedger();
        /// <summary>
        /// This is a read-only alias without DataMember. It is not serialized and always returns
        /// the current ApplyUserRights value.
        /// </summary>
        public LANRERIAYesNo UserWiseChange { get { return ApplyUserRights; } }
    }
}
