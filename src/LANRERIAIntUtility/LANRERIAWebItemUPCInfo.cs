/*
 * Data contract for one item code record. It holds an EAN code, the item and sub-item it belongs
 * to, attributes, a correction factor, five MultiDet references and a marketplace code. Both
 * InputFor methods build their request objects from CommonInfo alone, so none of the item-specific
 * fields reach numbering or authorization.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIAWebItemUPCInfo
    {
        [DataMember]
        public LANRERIAWebMasterCommonInfo CommonInfo = new LANRERIAWebMasterCommonInfo();

        [DataMember]
        public LANRERIAWebEANCodeInfo EANCode = new LANRERIAWebEANCodeInfo();

        [DataMember]
        public IDName Item = new IDName();

        [DataMember]
        public LANRERIAWebAttributes Attribute = new LANRERIAWebAttributes();

        [DataMember]
        public IDName CorrectionFactor = new IDName();

        [DataMember]
        public IDName SubItem = new IDName();

        /// <summary>
        /// MultiDet1 to MultiDet5 are separate fields, not a list, so each position serializes
        /// under its own member name.
        /// </summary>
        [DataMember]
        public IDName MultiDet1 = new IDName();

        [DataMember]
        public IDName MultiDet2 = new IDName();

        [DataMember]
        public IDName MultiDet3 = new IDName();

        [DataMember]
        public IDName MultiDet4 = new IDName();

        [DataMember]
        public IDName MultiDet5 = new IDName();

        [DataMember]
        public string MarketPlaceCode = string.Empty;

        /// <summary>
        /// Delegates to CommonInfo, so the result depends only on the shared master fields.
        /// </summary>
        public LANRERIAInputFor_GetMasterNumber InputFor_GetMasterNumber()
        {
            return CommonInfo.InputFor_GetMasterNumber();
        }

        /// <summary>
        /// Hands the same CommonInfo instance that InputFor_GetMasterNumber reads to the
        /// authorization info constructor.
        /// </summary>
        public LANRERIAWebVoucherAuthorizationInfo InputFor_VoucherAuthorizationInfo()
        {
            return new LANRERIAWebVoucherAuthorizationInfo(CommonInfo);
        }
    }
}
