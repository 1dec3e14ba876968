/*
 * Serializable summary of one voucher: its ID, its number, its date kept as a string, and a delete
 * flag.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIALastVoucherInfo
    {
        [DataMember]
        public bool IsDelete;

        [DataMember]
        public string ID = string.Empty;

        [DataMember]
        public int VNo;

        [DataMember]
        public string VDate = string.Empty;
    }
}
