/*
 * Wraps a single LANRERIADocumentStatus value so that it can travel as a data contract.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIAWebVoucherStatusInfo
    {
        [DataMember]
        public LANRERIADocumentStatus DocumentStatus;
    }
}
