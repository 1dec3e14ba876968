using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    // Posting's member of the master numbering setup (LANRERIAWebVoucherNumberingSystem): the parts of an automatic prefix.
    public partial class LANRERIAWebMasterNumberingSetupInfo
    {
        [DataMember]
        public List<LANRERIAWebDocumentNumberingAutoPrefixSuffixSetupInfo> AutoPrefixDetail = new List<LANRERIAWebDocumentNumberingAutoPrefixSuffixSetupInfo>();
    }
}
