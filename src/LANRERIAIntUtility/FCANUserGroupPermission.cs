/*
 * Carries one group's rights on one menu object as a data contract of flags, grouped into master,
 * transaction and report families plus one admin flag.
 */
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// The rights a user group holds on one menu object, one flag per LANRERIARightTypeMaster.
    /// </summary>
    [DataContract]
    public class FCANUserGroupPermission
    {
        /// <summary>
        /// ObjectID is an enum value that names the menu object. ObjectName and ParentName are text
        /// fields kept beside it, both empty by default.
        /// </summary>
        [DataMember] public LANRERIAMenuMaster ObjectID;
        [DataMember] public string ObjectName = string.Empty;
        [DataMember] public string ParentName = string.Empty;
        /// <summary>
        /// All flags are bools that default to false, so a newly built permission grants nothing
        /// until each right is set to true.
        /// </summary>
        [DataMember] public bool Admin_Allowed;
        [DataMember] public bool Master_View;
        [DataMember] public bool Master_New;
        [DataMember] public bool Master_Modify;
        [DataMember] public bool Master_Delete;
        [DataMember] public bool Master_Print;
        [DataMember] public bool Master_Export;
        [DataMember] public bool Master_Message;
        [DataMember] public bool Transaction_View;
        [DataMember] public bool Transaction_New;
        [DataMember] public bool Transaction_Modify;
        [DataMember] public bool Transaction_Cancel;
        [DataMember] public bool Transaction_Print;
        [DataMember] public bool Transaction_ForceClose;
        [DataMember] public bool Transaction_Restore;
        [DataMember] public bool Transaction_Export;
        [DataMember] public bool Transaction_Message;
        [DataMember] public bool Transaction_Delete;
        [DataMember] public bool Transaction_CopyDocument;
        [DataMember] public bool Report_View;
        [DataMember] public bool Report_Print;
        [DataMember] public bool Report_Export;
        [DataMember] public bool Report_Modification;
    }
}
