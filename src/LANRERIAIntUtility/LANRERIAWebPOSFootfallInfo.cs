/*
 * Counts store footfall for a time window and category as a data contract, with both times held as
 * strings.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIAWebPOSFootfallInfo
    {
        [DataMember]
        public IDName Store = new IDName();

        [DataMember]
        public string FromTime = string.Empty;

        [DataMember]
        public string ToTime = string.Empty;

        [DataMember]
        public int Numbers;

        [DataMember]
        public IDName Category = new IDName();

        /// <summary>
        /// Restores every reference field the serializer left null, since it skips field
        /// initializers. Numbers is a value type and stays 0 when absent.
        /// </summary>
        public void SetDefaultValuesAndCleanData()
        {
            Store = Store ?? new IDName();
            FromTime = FromTime ?? string.Empty;
            ToTime = ToTime ?? string.Empty;
            Category = Category ?? new IDName();
        }
    }
}
