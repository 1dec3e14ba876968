/*
 * Holds a TDS section master: common master fields, a form type, the TDS, surcharge, EDUCess and
 * cess rates, and the GL and SL accounts. Both InputFor methods build their request from
 * CommonInfo alone.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIAWebTDSSectionMasterInfo
    {
        [DataMember]
        public LANRERIAWebMasterCommonInfo CommonInfo = new LANRERIAWebMasterCommonInfo();

        [DataMember]
        public int FormType;

        /// <summary>
        /// The rates are kept as strings, unlike the double rates in LANRERIAWebTDSInfo, so a
        /// caller must parse them before doing arithmetic.
        /// </summary>
        [DataMember]
        public string TDSRate = string.Empty;

        [DataMember]
        public string SurchargeRate = string.Empty;

        [DataMember]
        public string EDUCess = string.Empty;

        [DataMember]
        public string CessRate = string.Empty;

        [DataMember]
        public IDName GL = new IDName();

        [DataMember]
        public IDName SL = new IDName();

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
