/*
 * Serializable master record for an item group or sub-group. It holds common master info, the main
 * group it sits under, and a nested CarryToItemInfo block of unit, valuation, quantity, lead time,
 * rate and brand settings. Image, division and user lists are held as plain strings. The two
 * helpers pass the embedded CommonInfo on for master numbering and voucher authorization.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIAWebItemGroup_SubGroupMasterInfo
    {
        [DataMember]
        public LANRERIAWebMasterCommonInfo CommonInfo = new LANRERIAWebMasterCommonInfo();

        [DataMember]
        public IDName MainGroup = new IDName();

        [DataMember]
        public CarryToItemInfo CarryToItem = new CarryToItemInfo();

        /// <summary>
        /// SubItemLevel and SubItemBasedOn are plain ints that start at 0 on a new instance.
        /// </summary>
        [DataMember]
        public int SubItemLevel;

        [DataMember]
        public int SubItemBasedOn;

        [DataMember]
        public string GroupImage = string.Empty;

        /// <summary>
        /// Division and user IDs each travel as one string, which is empty when unset.
        /// </summary>
        [DataMember]
        public string UnderDivisionIDs = string.Empty;

        [DataMember]
        public string UserIDs = string.Empty;

        public LANRERIAInputFor_GetMasterNumber InputFor_GetMasterNumber()
        {
            return CommonInfo.InputFor_GetMasterNumber();
        }

        public LANRERIAWebVoucherAuthorizationInfo InputFor_VoucherAuthorizationInfo()
        {
            return new LANRERIAWebVoucherAuthorizationInfo(CommonInfo);
        }

        /// <summary>
        /// Nested contract serialized inside CarryToItem; its IDName units start as new objects and
        /// its int settings start at 0.
        /// </summary>
        [DataContract]
        public class CarryToItemInfo
        {

            [DataMember]
            public int Category;

            [DataMember]
            public IDName GrandPackUnit = new IDName();

            [DataMember]
            public IDName PackUnit = new IDName();

            [DataMember]
            public IDName SalesUnit = new IDName();

            [DataMember]
            public IDName PurchaseUnit = new IDName();

            [DataMember]
            public IDName InventoryUnit = new IDName();

            [DataMember]
            public int ValuationMethod;

            [DataMember]
            public int Quantity;

            [DataMember]
            public int DefaultLeadTime;

            [DataMember]
            public int OrderMultiple;

            /// <summary>
            /// RateFactor is text rather than a number, so it starts as an empty string.
            /// </summary>
            [DataMember]
            public string RateFactor = string.Empty;

            [DataMember]
            public IDName RateUnit = new IDName();

            [DataMember]
            public IDName Brand = new IDName();

            [DataMember]
            public int GarmentItemType;

            [DataMember]
            public int ItemDescAttributeBased;

            [DataMember]
            public int SubItemApplicable;

            [DataMember]
            public int FinishAttribInBOMMatrix;

            [DataMember]
            public int BillOfMaterial;
        }
    }
}
