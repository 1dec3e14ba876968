/*
 * Holds one party-wise carton row: a row status, an ID, the carton text and a date kept as a
 * string.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIAWebPartyWiseCartonInfo
    {
        [DataMember]
        public LANRERIARowStatus RowStatus;

        [DataMember]
        public string ID = string.Empty;

        [DataMember]
        public string Carton = string.Empty;

        [DataMember]
        public string Date = string.Empty;

        /// <summary>
        /// Only the three strings need defaulting, because RowStatus is an enum value and cannot be
        /// null.
        /// </summary>
        public void SetDefaultValuesAndCleanData()
        {
            ID = ID ?? string.Empty;
            Carton = Carton ?? string.Empty;
            Date = Date ?? string.Empty;
        }
    }
}
