/*
 * Carries a business partner's sub-party records as a serializable data contract: one PartyID with
 * a list of detail rows. Each row holds the sub-party's address, statutory, commercial and UDF
 * blocks, plus lookups such as salesman, territory, priority and transporter. Each detail row
 * hands its own CommonInfo to the shared master helpers, so its numbering and authorization inputs
 * are built the same way as for any other master.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebBusinessPartnerSubMasterInfo
    {
        /// <summary>
        /// Every detail row belongs to the one party named by PartyID. The list starts empty rather
        /// than null, so callers can add rows straight away.
        /// </summary>
        [DataMember]
        public List<LANRERIAWebBusinessPartnerSubMasterDetailInfo> lstDetail = new List<LANRERIAWebBusinessPartnerSubMasterDetailInfo>();
        [DataMember]
        public string PartyID = string.Empty;

        [DataContract]
        public partial class LANRERIAWebBusinessPartnerSubMasterDetailInfo
        {
            [DataMember]
            public LANRERIADelAddress DelAddress = new LANRERIADelAddress();
            [DataMember]
            public LANRERIAStatutory Statutory = new LANRERIAStatutory();
            [DataMember]
            public LANRERIAWebMasterCommonInfo CommonInfo = new LANRERIAWebMasterCommonInfo();
            [DataMember]
            public IDName Salesman = new IDName();
            [DataMember]
            public IDName Territory = new IDName();
            [DataMember]
            public LANRERIAAddress Address = new LANRERIAAddress();
            [DataMember]
            public LANRERIACommercial Commercial = new LANRERIACommercial();
            [DataMember]
            public string MappingCode = string.Empty;
            [DataMember]
            public bool MultiCurrency;
            [DataMember]
            public IDName Priority = new IDName();
            [DataMember]
            public LANRERIAUDF UDF = new LANRERIAUDF();
            [DataMember]
            public IDName Transporter = new IDName();
            [DataMember]
            public LANRERIASubPartyType SubPartyType;
            [DataMember]
            public string Distance = string.Empty;
            [DataMember]
            public string UnderDivisionIDs = string.Empty;
            [DataMember]
            public string CurrencyIDs = string.Empty;
            [DataMember]
            public string IDName = string.Empty;

            /// <summary>
            /// Delegates to this row's CommonInfo, so the numbering input carries the master type,
            /// id, mode and typed prefix/number of the sub-party row, not of the parent party.
            /// </summary>
            public LANRERIAInputFor_GetMasterNumber InputFor_GetMasterNumber()
            {
                return CommonInfo.InputFor_GetMasterNumber();
            }

            /// <summary>
            /// Builds the authorization input from this row's CommonInfo, so CommonInfo has to be
            /// filled in before this is called.
            /// </summary>
            public LANRERIAWebVoucherAuthorizationInfo InputFor_VoucherAuthorizationInfo()
            {
                return new LANRERIAWebVoucherAuthorizationInfo(CommonInfo);
            }
        }
    }
}
