/*
 * Device settings record: DeviceID and DeviceName identify it, single DivisionID, BranchID and
 * GodownID strings scope it, and UserIDs and ItemGroupIDs are each one string despite their plural
 * names. Print fields, a tracking interval, input enums and attribute flags complete it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// A registered mobile device: where it works (division, branch, warehouse), its users, item groups, prices and print header.
    /// </summary>
    [DataContract]
    public class LANRERIAWebMobileDeviceDataInfo
    {
        [DataMember] public string DeviceID = string.Empty;
        [DataMember] public string DeviceName = string.Empty;
        [DataMember] public string DivisionID = string.Empty;
        [DataMember] public string BranchID = string.Empty;
        [DataMember] public string GodownID = string.Empty;
        [DataMember] public string UserIDs = string.Empty;
        [DataMember] public string ItemGroupIDs = string.Empty;
        [DataMember] public string PriceCategoryID = string.Empty;
        /// <summary>
        /// Prefix and the print fields are plain text, empty by default.
        /// </summary>
        [DataMember] public string Prefix = string.Empty;
        [DataMember] public string PrintAddress1 = string.Empty;
        [DataMember] public string PrintAddress2 = string.Empty;
        [DataMember] public string PrintTINNo = string.Empty;
        /// <summary>
        /// TrackingTimeMinute is 0 when unset; no minimum is enforced here.
        /// </summary>
        [DataMember] public int TrackingTimeMinute;
        /// <summary>
        /// ItemSelection and QuantityInput stay at their enum's zero value unless set.
        /// </summary>
        [DataMember] public LANRERIAItemSelection ItemSelection;
        [DataMember] public LANRERIAQuantityInput QuantityInput;
        /// <summary>
        /// The three attribute flags default to false.
        /// </summary>
        [DataMember] public bool ItemAttributeRequired;
        [DataMember] public bool LedgerAttributeRequired;
        [DataMember] public bool TimeSheetAttributeRequired;
    }
}
