using System;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// One user-defined field of a master: caption, type, whether it may stay blank and, for attendance,
    /// whether it is asked in the document.
    /// </summary>
    [DataContract]
    public class LANRERIAWebMasterUDFSetupInfo
    {
        [DataMember] public string ID = string.Empty;
        [DataMember] public int Sequence;
        [DataMember] public string Description = string.Empty;
        [DataMember] public LANRERIAFieldType FieldType;
        [DataMember] public bool AllowBlank;
        [DataMember] public bool AskInDoc;

        /// <summary>
        /// A row without a valid ID gets a new one; text is trimmed and never null.
        /// </summary>
        public void SetDefaultValuesAndCleanData()
        {
            if (!LANRERIAValidateData.IsValidGUID(ID))
            {
                ID = Guid.NewGuid().ToString();
            }
            Description = (Description ?? string.Empty).Trim();
        }
    }
}
