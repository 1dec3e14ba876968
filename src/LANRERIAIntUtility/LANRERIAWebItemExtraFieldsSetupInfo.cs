/*
 * Serializable definition of one item extra field: ID, Parent reference, Sequence, description,
 * AllowBlank flag, the field's type and the AskInDoc setting.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebItemExtraFieldsSetupInfo
    {
        [DataMember]
        public string ID = string.Empty;
        [DataMember]
        public IDName Parent = new IDName();
        [DataMember]
        public int Sequence;
        [DataMember]
        public string Description = string.Empty;
        /// <summary>
        /// AllowBlank starts false on a new instance.
        /// </summary>
        [DataMember]
        public bool AllowBlank;
        [DataMember]
        public LANRERIAFieldType FieldType;
        [DataMember]
        public LANRERIAItemExtinAskIn AskInDoc;
    }
}
