/*
 * Describes how a document type is numbered, as a serializable data contract: auto or manual
 * coding, digit count, prefix and suffix modes, whether the prefix may be changed, the
 * reinitialization type, the start number, and a SeriesDocument type kept beside its own
 * DocumentID. MasterPrefixDetail and MasterSuffixDetail list candidate entries, each tied to a
 * division, branch and godown and flagged IsDefault. The nested PrefixSuffixMannualMasterDetail
 * class is used for both lists, and its text sits in the Prefix field even in suffix entries.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebDocumentNumberingSetupInfo
    {
        [DataMember]
        public LANRERIACodeAutoMannual CodeAutoMannual;
        [DataMember]
        public int NoOfDigits;
        [DataMember]
        public LANRERIAAutoManual PrefixReq;
        [DataMember]
        public LANRERIAAutoManual Suffixreq;
        [DataMember]
        public LANRERIAYesNo AllowChangeInPrefix;
        [DataMember]
        public LANRERIAReinitializationType ReinitializationType;
        [DataMember]
        public LANRERIAMenuMaster DocumentID;
        [DataMember]
        public int Startfrom;
        [DataMember]
        public LANRERIAMenuMaster SeriesDocument;
        /// <summary>
        /// Starts empty so a setup built in code can be added to at once.
        /// </summary>
        [DataMember]
        public List<LANRERIAWebDocumentNumberingSetupInfo.PrefixSuffixMannualMasterDetail> MasterPrefixDetail = new List<LANRERIAWebDocumentNumberingSetupInfo.PrefixSuffixMannualMasterDetail>();
        [DataMember]
        public List<LANRERIAWebDocumentNumberingSetupInfo.PrefixSuffixMannualMasterDetail> MasterSuffixDetail = new List<LANRERIAWebDocumentNumberingSetupInfo.PrefixSuffixMannualMasterDetail>();

        [DataContract]
        public partial class PrefixSuffixMannualMasterDetail
        {
            [DataMember]
            public string ID = string.Empty;
            [DataMember]
            public string Prefix = string.Empty;
            [DataMember]
            public IDName Division = new IDName();
            [DataMember]
            public IDName Branch = new IDName();
            [DataMember]
            public IDName Godown = new IDName();
            /// <summary>
            /// Nothing in this class stops more than one entry in a list from having IsDefault set.
            /// </summary>
            [DataMember]
            public bool IsDefault;
        }
    }
}
