/*
 * Serializable item set master holding common info, a selected-item option, a campaign master ID
 * string and a list of item detail rows; helpers pass CommonInfo on for master numbering and
 * voucher authorization.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIAWebItemSetMasterInfo
    {
        [DataMember]
        public LANRERIAWebMasterCommonInfo CommonInfo = new LANRERIAWebMasterCommonInfo();

        [DataMember]
        public LANRERIAItemSetSelectedItemOption SelectedItem;

        [DataMember]
        public string CampaignMasterID = string.Empty;

        /// <summary>
        /// Rows start as an empty list; each row is a LANRERIAWebItemSetMasterItemDetail.
        /// </summary>
        [DataMember]
        public List<LANRERIAWebItemSetMasterItemDetail> ItemDetail = new List<LANRERIAWebItemSetMasterItemDetail>();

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
