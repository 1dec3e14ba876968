/*
 * Describes one operation's form layout as a data contract. ControlDetail lists controls with
 * their input type, maximum length, decimals, list type, combo items and column span.
 * DependancyDetail ties a value of a parent combo to a child control and a control state. Call
 * SetDefaultValuesAndCleanData after deserialization, because the data-contract serializer builds
 * objects without running field initializers, so absent members arrive as null.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIAWebOperationSpecificationMasterInfo
    {
        [DataMember]
        public string OperationID = string.Empty;

        [DataMember]
        public List<ControlDetailInfo> ControlDetail = new List<ControlDetailInfo>();

        [DataMember]
        public List<DependancyDetailInfo> DependancyDetail = new List<DependancyDetailInfo>();

        /// <summary>
        /// Replaces only top-level nulls. Rows already in either list stay as received, so a row
        /// with a null Name keeps it.
        /// </summary>
        public void SetDefaultValuesAndCleanData()
        {
            OperationID = OperationID ?? string.Empty;
            ControlDetail = ControlDetail ?? new List<ControlDetailInfo>();
            DependancyDetail = DependancyDetail ?? new List<DependancyDetailInfo>();
        }
    
        [DataContract]
        public class ControlDetailInfo
        {
            [DataMember]
            public string Description = string.Empty;

            [DataMember]
            public string Group = string.Empty;

            [DataMember]
            public string Name = string.Empty;

            [DataMember]
            public int InputType;

            [DataMember]
            public int MaxLength;

            [DataMember]
            public int DecimalPoints;

            [DataMember]
            public int ListType;

            [DataMember]
            public string ComboItems = string.Empty;

            [DataMember]
            public int ColSpan;
        }
    
        [DataContract]
        public class DependancyDetailInfo
        {
            [DataMember]
            public string ParentCombo = string.Empty;

            [DataMember]
            public string Value = string.Empty;

            [DataMember]
            public string ChildControl = string.Empty;

            [DataMember]
            public int ControlState;
        }
    }
}
