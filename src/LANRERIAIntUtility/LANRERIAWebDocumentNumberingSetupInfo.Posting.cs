using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    // Posting's members of the document numbering setup (LANRERIAWebVoucherNumberingSystem): the parts of an automatic prefix and suffix.
    public partial class LANRERIAWebDocumentNumberingSetupInfo
    {
        [DataMember]
        public List<LANRERIAWebDocumentNumberingAutoPrefixSuffixSetupInfo> AutoPrefixDetail = new List<LANRERIAWebDocumentNumberingAutoPrefixSuffixSetupInfo>();
        [DataMember]
        public List<LANRERIAWebDocumentNumberingAutoPrefixSuffixSetupInfo> AutoSuffixDetail = new List<LANRERIAWebDocumentNumberingAutoPrefixSuffixSetupInfo>();
    }
}
