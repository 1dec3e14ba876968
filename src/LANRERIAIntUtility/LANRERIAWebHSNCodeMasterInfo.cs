/*
 * HSN code master: the common fields, a GST type, a string named IDName, and tax detail rows. Each
 * row has a tax code, a cess rate and an effective date, so one code can hold several dated rows.
 * The number and authorization requests come from CommonInfo.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIAWebHSNCodeMasterInfo
    {
        [DataMember]
        public LANRERIAWebMasterCommonInfo CommonInfo = new LANRERIAWebMasterCommonInfo();

        [DataMember]
        public int GSTType;

        /// <summary>
        /// This is a string field named IDName, unlike the IDName type used for Taxcode below.
        /// </summary>
        [DataMember]
        public string IDName = string.Empty;

        [DataMember]
        public List<TaxDetailInfo> TaxDetail = new List<TaxDetailInfo>();

        public LANRERIAInputFor_GetMasterNumber InputFor_GetMasterNumber()
        {
            return CommonInfo.InputFor_GetMasterNumber();
        }

        public LANRERIAWebVoucherAuthorizationInfo InputFor_VoucherAuthorizationInfo()
        {
            return new LANRERIAWebVoucherAuthorizationInfo(CommonInfo);
        }
    
        [DataContract]
        public class TaxDetailInfo
        {
            [DataMember]
            public IDName Taxcode = new IDName();

            /// <summary>
            /// CessRate and EffectiveFrom are strings; nothing here parses them or orders the rows
            /// by date.
            /// </summary>
            [DataMember]
            public string CessRate = string.Empty;

            [DataMember]
            public string EffectiveFrom = string.Empty;
        }
    }
}
