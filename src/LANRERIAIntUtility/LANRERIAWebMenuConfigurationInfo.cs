using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// A change to the application menu: new caption, parent and place of one menu, for this user or for all.
    /// </summary>
    [DataContract]
    public class LANRERIAWebMenuConfigurationInfo
    {
        [DataMember] public LANRERIAMenuMaster MenuID;
        [DataMember] public string NewCaption = string.Empty;
        [DataMember] public int NewParentID;
        [DataMember] public int NewSequence;
        [DataMember] public bool IsApplicableForAll;
    }
}
