/*
 * Data contract for a loyalty card master. It holds the point system, point rounding, a validity
 * date, brand and store ID strings, and exclusion periods. A nested PointsAndDiscount block holds
 * the flat earn and redeem values, discounts and amount slabs. Both InputFor methods read only
 * CommonInfo, so the points and discount settings play no part in numbering or authorization.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIAWebLoyaltyCardMasterInfo
    {
        [DataMember]
        public LANRERIAWebMasterCommonInfo CommonInfo = new LANRERIAWebMasterCommonInfo();

        [DataMember]
        public LANRERIACardPointSystem PointSystem;

        /// <summary>
        /// PointsRound is a plain int, and this class does not check its range.
        /// </summary>
        [DataMember]
        public int PointsRound;

        [DataMember]
        public PointsAndDiscount PointsAndDiscountInfo = new PointsAndDiscount();

        [DataMember]
        public string ValidUpto = string.Empty;

        /// <summary>
        /// BrandIDs and StoreIDs each hold their IDs in a single string; this class neither splits
        /// nor checks them.
        /// </summary>
        [DataMember]
        public string BrandIDs = string.Empty;

        [DataMember]
        public string StoreIDs = string.Empty;

        [DataMember]
        public List<LANRERIAWebLoyaltyCardMasterExclusionDetail> ExclusionDetail = new List<LANRERIAWebLoyaltyCardMasterExclusionDetail>();

        public LANRERIAInputFor_GetMasterNumber InputFor_GetMasterNumber()
        {
            return CommonInfo.InputFor_GetMasterNumber();
        }

        public LANRERIAWebVoucherAuthorizationInfo InputFor_VoucherAuthorizationInfo()
        {
            return new LANRERIAWebVoucherAuthorizationInfo(CommonInfo);
        }

        /// <summary>
        /// Nested contract, so all earn, redeem and discount settings serialize together under the
        /// single member PointsAndDiscountInfo.
        /// </summary>
        [DataContract]
        public class PointsAndDiscount
        {
            /// <summary>
            /// PerAmontFlat with PointsEarnFlat, and RedeemAmount with PerPoints, are stored as raw
            /// pairs; no ratio is computed here. PerAmontFlat keeps its spelling as its serialized
            /// name.
            /// </summary>
            [DataMember]
            public double PerAmontFlat;

            [DataMember]
            public double PointsEarnFlat;

            [DataMember]
            public double RedeemAmount;

            [DataMember]
            public double PerPoints;

            [DataMember]
            public double CardDiscount;

            [DataMember]
            public double BirthSpecialDiscount;

            [DataMember]
            public double AnniversarySpecialDiscount;

            [DataMember]
            public bool ItemWiseCardDiscount;

            [DataMember]
            public IDName ItemSet = new IDName();

            /// <summary>
            /// Slab rows are not sorted, and their FromAmount/ToAmount ranges are not checked for
            /// overlap.
            /// </summary>
            [DataMember]
            public List<LANRERIAWebLoyaltyCardMasterSlabDetail> SlabDetail = new List<LANRERIAWebLoyaltyCardMasterSlabDetail>();
        }
    }
}
