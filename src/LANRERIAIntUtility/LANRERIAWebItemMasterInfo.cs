/*
 * Serializable item master record. It groups common master info, group and sub-group references
 * with their codes, and blocks for Properties, ItemAttribute, MiscInfo, ProceeVariable, Garment,
 * POS, Mobile, Contract and Extin. Every member starts as a new object or an empty string, so a
 * freshly built item has no null blocks. The two helpers pass only CommonInfo on for master
 * numbering and voucher authorization.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebItemMasterInfo
    {
        [DataMember]
        public LANRERIAWebMasterCommonInfo CommonInfo = new LANRERIAWebMasterCommonInfo();
        [DataMember]
        public IDName Group = new IDName();
        [DataMember]
        public IDName SubGroup = new IDName();
        [DataMember]
        public LANRERIAProperties Properties = new LANRERIAProperties();
        [DataMember]
        public LANRERIAItemAttribute ItemAttribute = new LANRERIAItemAttribute();
        /// <summary>
        /// Group and sub-group appear both as IDName references and as separate code strings;
        /// nothing here keeps the pairs in step.
        /// </summary>
        [DataMember]
        public string SubGroupCode = string.Empty;
        [DataMember]
        public string GroupCode = string.Empty;
        [DataMember]
        public LANRERIAMiscInfo MiscInfo = new LANRERIAMiscInfo();
        [DataMember]
        public LANRERIAProceeVariable ProceeVariable = new LANRERIAProceeVariable();
        [DataMember]
        public string PrintName = string.Empty;
        [DataMember]
        public LANRERIAGarment Garment = new LANRERIAGarment();
        [DataMember]
        public LANRERIAPOS POS = new LANRERIAPOS();
        [DataMember]
        public LANRERIAMobile Mobile = new LANRERIAMobile();
        [DataMember]
        public string MappingCode = string.Empty;
        [DataMember]
        public LANRERIAContract Contract = new LANRERIAContract();
        [DataMember]
        public string Remark = string.Empty;
        /// <summary>
        /// ItemImage is held as a string that is empty until set.
        /// </summary>
        [DataMember]
        public string ItemImage = string.Empty;
        [DataMember]
        public LANRERIAExtin Extin = new LANRERIAExtin();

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
