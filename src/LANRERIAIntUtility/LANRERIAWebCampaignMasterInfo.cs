/*
 * Holds a campaign master for serialization: the shared master header, its promotion rows, the
 * weekdays and date and time window it runs in, and the stores, card types and brands it applies
 * to. Like other masters, it derives its numbering and authorization inputs from CommonInfo.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIAWebCampaignMasterInfo
    {
        [DataMember]
        public LANRERIAWebMasterCommonInfo CommonInfo = new LANRERIAWebMasterCommonInfo();

        [DataMember]
        public List<LANRERIAWebCampaignDetailInfo> Detail = new List<LANRERIAWebCampaignDetailInfo>();

        /// <summary>
        /// There is one flag per weekday, Sunday through Saturday, and each is false unless set.
        /// </summary>
        [DataMember]
        public bool SunOn;

        [DataMember]
        public bool MonOn;

        [DataMember]
        public bool TueOn;

        [DataMember]
        public bool WedOn;

        [DataMember]
        public bool ThuOn;

        [DataMember]
        public bool FriOn;

        [DataMember]
        public bool SatOn;

        /// <summary>
        /// Dates and times travel as strings, so their format is settled by whoever fills and reads
        /// them, not by this class.
        /// </summary>
        [DataMember]
        public string FromDate = string.Empty;

        [DataMember]
        public string ToDate = string.Empty;

        [DataMember]
        public string FromTime = string.Empty;

        [DataMember]
        public string ToTime = string.Empty;

        [DataMember]
        public int MarkDown;

        [DataMember]
        public int PromotionPriority;

        [DataMember]
        public string Description = string.Empty;

        [DataMember]
        public string Dated = string.Empty;

        [DataMember]
        public int CardTypeApplicable;

        [DataMember]
        public int CampaignType;

        /// <summary>
        /// StoreIDs, CardTypeIDs and BrandIDs each hold their ids as a single string rather than a
        /// list.
        /// </summary>
        [DataMember]
        public string StoreIDs = string.Empty;

        [DataMember]
        public string CardTypeIDs = string.Empty;

        [DataMember]
        public string BrandIDs = string.Empty;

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
