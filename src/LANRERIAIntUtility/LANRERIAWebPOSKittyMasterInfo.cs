/*
 * Defines a point-of-sale kitty scheme as a data contract. It holds master common info, a
 * description, from and to dates as strings, the promoted item, the posting GL and SL IDs, and
 * per-branch amounts in Detail. SetDefaultValuesAndCleanData restores nulls after deserialization,
 * and InputFor_VoucherAuthorizationInfo builds the authorization input from the master's
 * CommonInfo.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIAWebPOSKittyMasterInfo
    {
        [DataMember]
        public LANRERIAWebMasterCommonInfo CommonInfo = new LANRERIAWebMasterCommonInfo();

        [DataMember]
        public string Description = string.Empty;

        [DataMember]
        public string FromDate = string.Empty;

        [DataMember]
        public string ToDate = string.Empty;

        [DataMember]
        public string PromotedItemID = string.Empty;

        [DataMember]
        public string PostingGLID = string.Empty;

        [DataMember]
        public string PostingSLID = string.Empty;

        [DataMember]
        public List<LANRERIAWebPOSKittyDetail> Detail = new List<LANRERIAWebPOSKittyDetail>();

        /// <summary>
        /// Fixes top-level nulls only; branch rows inside Detail are not checked.
        /// </summary>
        public void SetDefaultValuesAndCleanData()
        {
            CommonInfo = CommonInfo ?? new LANRERIAWebMasterCommonInfo();
            Description = Description ?? string.Empty;
            FromDate = FromDate ?? string.Empty;
            ToDate = ToDate ?? string.Empty;
            PromotedItemID = PromotedItemID ?? string.Empty;
            PostingGLID = PostingGLID ?? string.Empty;
            PostingSLID = PostingSLID ?? string.Empty;
            Detail = Detail ?? new List<LANRERIAWebPOSKittyDetail>();
        }

        public LANRERIAWebVoucherAuthorizationInfo InputFor_VoucherAuthorizationInfo()
        {
            return new LANRERIAWebVoucherAuthorizationInfo(CommonInfo);
        }
    }
}
