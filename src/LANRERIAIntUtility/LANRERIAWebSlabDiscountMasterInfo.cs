/*
 * Holds one slab discount scheme as a data contract: the shared header, what the scheme is based
 * on, its validity dates, component, document type and branches, and per-item slab lists in
 * Detail. Both its numbering input and its authorization input come from CommonInfo alone.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIAWebSlabDiscountMasterInfo
    {
        [DataMember]
        public LANRERIAWebMasterCommonInfo CommonInfo = new LANRERIAWebMasterCommonInfo();

        [DataMember]
        public int BasedOn;

        /// <summary>
        /// EffectiveFrom and ValidUpto are strings; nothing here parses them or checks that one
        /// comes before the other.
        /// </summary>
        [DataMember]
        public string EffectiveFrom = string.Empty;

        [DataMember]
        public string ValidUpto = string.Empty;

        [DataMember]
        public int Component;

        [DataMember]
        public LANRERIAMenuMaster DocumentType;

        [DataMember]
        public string BranchIDs = string.Empty;

        [DataMember]
        public List<LANRERIAWebSlabDiscountDetailInfo> Detail = new List<LANRERIAWebSlabDiscountDetailInfo>();

        public LANRERIAInputFor_GetMasterNumber InputFor_GetMasterNumber()
        {
            return CommonInfo.InputFor_GetMasterNumber();
        }

        public LANRERIAWebVoucherAuthorizationInfo InputFor_VoucherAuthorizationInfo()
        {
            return new LANRERIAWebVoucherAuthorizationInfo(CommonInfo);
        }
    }
}
