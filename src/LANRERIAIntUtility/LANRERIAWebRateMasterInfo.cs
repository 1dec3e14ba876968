/*
 * Holds a rate master. It combines currency, price category, effective and validity dates as
 * strings, a rate option and item level, filters that select the covered items, party and branch
 * mappings, and the RateDetail rows. SetDefaultValuesAndCleanData restores nulls left by
 * deserialization, and the numbering and authorization helpers delegate to CommonInfo.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIAWebRateMasterInfo
    {
        [DataMember]
        public LANRERIAWebMasterCommonInfo CommonInfo = new LANRERIAWebMasterCommonInfo();

        [DataMember]
        public IDName Currency = new IDName();

        [DataMember]
        public RateMappingInfo MappingInfo = new RateMappingInfo();

        [DataMember]
        public IDName PriceCategory = new IDName();

        [DataMember]
        public string EffectiveFrom = string.Empty;

        [DataMember]
        public string ValidUpto = string.Empty;

        [DataMember]
        public RateOthers RateOption;

        [DataMember]
        public LANRERIAItemLevel ItemLevel;

        [DataMember]
        public RateFilterInfo FilterInfo = new RateFilterInfo();

        [DataMember]
        public List<LANRERIAWebRateDetailInfo> RateDetail = new List<LANRERIAWebRateDetailInfo>();

        /// <summary>
        /// Replaces each null reference member with a new default, since DataContractSerializer
        /// does not run field initializers. RateOption and ItemLevel need nothing because they are
        /// enums, and rows inside RateDetail are left untouched.
        /// </summary>
        public void SetDefaultValuesAndCleanData()
        {
            CommonInfo = CommonInfo ?? new LANRERIAWebMasterCommonInfo();
            Currency = Currency ?? new IDName();
            MappingInfo = MappingInfo ?? new RateMappingInfo();
            PriceCategory = PriceCategory ?? new IDName();
            EffectiveFrom = EffectiveFrom ?? string.Empty;
            ValidUpto = ValidUpto ?? string.Empty;
            FilterInfo = FilterInfo ?? new RateFilterInfo();
            RateDetail = RateDetail ?? new List<LANRERIAWebRateDetailInfo>();
        }

        /// <summary>
        /// The master number comes only from CommonInfo, so it must run after the null-cleaning if
        /// the header may be missing.
        /// </summary>
        public LANRERIAInputFor_GetMasterNumber InputFor_GetMasterNumber()
        {
            return CommonInfo.InputFor_GetMasterNumber();
        }

        public LANRERIAWebVoucherAuthorizationInfo InputFor_VoucherAuthorizationInfo()
        {
            return new LANRERIAWebVoucherAuthorizationInfo(CommonInfo);
        }

        [DataContract]
        public class RateMappingInfo
        {
            [DataMember]
            public bool PartyWise;

            [DataMember]
            public bool BranchWise;

            /// <summary>
            /// PartyIDs and BranchIDs each hold their IDs in one string, next to the PartyWise and
            /// BranchWise flags. Nothing here keeps the flags and the strings in step.
            /// </summary>
            [DataMember]
            public string PartyIDs = string.Empty;

            [DataMember]
            public string BranchIDs = string.Empty;
        }

        [DataContract]
        public class RateFilterInfo
        {
            /// <summary>
            /// Each filter is one string of IDs at its own level: item, sub-group, group, brand and
            /// item type.
            /// </summary>
            [DataMember]
            public string ItemIDs = string.Empty;

            [DataMember]
            public string SubGroupIDs = string.Empty;

            [DataMember]
            public string GroupIDs = string.Empty;

            [DataMember]
            public string BrandIDs = string.Empty;

            [DataMember]
            public string ItemTypeIDs = string.Empty;
        }
    }
}
