using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// A user's shortcut key for a menu group: the key and its modifier.
    /// </summary>
    [DataContract]
    public class LANRERIAWebUserShortCutKeysInfo
    {
        [DataMember] public string ID = string.Empty;
        [DataMember] public LANRERIAMenuGroupMaster ObjectType;
        [DataMember] public int ShortKeys;
        [DataMember] public int ModifierKey;
        [DataMember] public LANRERIARowStatus RowStatus;

        /// <summary>
        /// A row without a valid ID gets a new one.
        /// </summary>
        public void SetDefaultValuesAndCleanData()
        {
            if (!LANRERIAValidateData.IsValidGUID(ID))
            {
                ID = Guid.NewGuid().ToString();
            }
        }
    }
}
