/*
 * For one item, lists quality-check parameters, each with a description and a minimum and maximum.
 * SetDefaultValuesAndCleanData restores non-null defaults.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIAWebValueBasedQCParameterInfo
    {
        [DataMember]
        public string ItemID = string.Empty;

        [DataMember]
        public List<DetailInfo> DetailList = new List<DetailInfo>();

        /// <summary>
        /// Only the list itself is replaced when null. Null DetailInfo entries inside it, and their
        /// null strings, are left as they are.
        /// </summary>
        public void SetDefaultValuesAndCleanData()
        {
            ItemID = ItemID ?? string.Empty;
            DetailList = DetailList ?? new List<DetailInfo>();
        }
    
        [DataContract]
        public class DetailInfo
        {
            [DataMember]
            public string Description = string.Empty;

            /// <summary>
            /// MinValue and MaxValue are strings, so the bounds are kept as text and must be parsed
            /// before any numeric comparison.
            /// </summary>
            [DataMember]
            public string MinValue = string.Empty;

            [DataMember]
            public string MaxValue = string.Empty;
        }
    }
}
