/*
 * Numbering setup of a master document: code mode, prefix requirement, starting number, digit
 * count and the rows of AutoPrefixDetail. DocumentID and SeriesDocument are both
 * LANRERIAMenuMaster values.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebMasterNumberingSetupInfo
    {
        [DataMember]
        public List<LANRERIAWebDocumentNumberingAutoPrefixSuffixSetupInfo> AutoPrefixDetail = new List<LANRERIAWebDocumentNumberingAutoPrefixSuffixSetupInfo>();
        [DataMember]
        public LANRERIACodeAutoMannual CodeAutoMannual;
        [DataMember]
        public LANRERIAAutoManual PrefixReq;
        [DataMember]
        public LANRERIAMenuMaster DocumentID;
        /// <summary>
        /// Startfrom and NoOfDigits are plain ints with no range check here, so 0 or negative
        /// values pass through unchanged.
        /// </summary>
        [DataMember]
        public int Startfrom;
        [DataMember]
        public int NoOfDigits;
        [DataMember]
        public LANRERIAMenuMaster SeriesDocument;
    }
}
