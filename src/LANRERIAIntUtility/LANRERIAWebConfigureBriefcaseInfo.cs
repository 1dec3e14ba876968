using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// One entry of a user's briefcase: the object it opens, with caption, image and tool tip.
    /// </summary>
    [DataContract]
    public class LANRERIAWebConfigureBriefcaseInfo
    {
        [DataMember] public LANRERIAWebMasterCommonInfo CommonInfo = new LANRERIAWebMasterCommonInfo();
        [DataMember] public LANRERIAMenuMaster ObjectType;
        [DataMember] public string Caption = string.Empty;
        [DataMember] public string ImageName = string.Empty;
        [DataMember] public string ToolTipText = string.Empty;

        /// <summary>
        /// An entry without a valid ID gets a new one; text is trimmed and never null.
        /// </summary>
        public void SetDefaultValuesAndCleanData()
        {
            if (CommonInfo == null)
            {
                CommonInfo = new LANRERIAWebMasterCommonInfo();
            }
            if (!LANRERIAValidateData.IsValidGUID(CommonInfo.ID))
            {
                CommonInfo.ID = Guid.NewGuid().ToString();
            }
            Caption = (Caption ?? string.Empty).Trim();
            ImageName = (ImageName ?? string.Empty).Trim();
            ToolTipText = (ToolTipText ?? string.Empty).Trim();
        }
    }
}
