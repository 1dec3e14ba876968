using System.Collections.Generic;
using System.Runtime.Serialization;
using LANRERIAIntUtility;

namespace SyreZa
{
    /// <summary>
    /// SaveTargetData's input as one body the host can carry: the target filter and its rows.
    /// </summary>
    [DataContract]
    public class FWDataServiceTargetDataRequest
    {
        [DataMember]
        public LANRERIAWebTargetFilter filter;
        [DataMember]
        public List<LANRERIAWebTargetDetail> lstDetail;
    }

    /// <summary>
    /// LedgerDetailInputIsValid's input as one body the host can carry: the document's context and the ledger line.
    /// </summary>
    [DataContract]
    public class FWDataServiceLedgerDetailRequest
    {
        [DataMember]
        public LANRERIAInputFor_LedgerDetailValidation input;
        [DataMember]
        public LANRERIAWebDocLedgerDetail detail;
    }

    /// <summary>
    /// Save_AssetRevaluation's input as one body the host can carry: the revaluation filter and the assets' rows.
    /// </summary>
    [DataContract]
    public class FWDataServiceAssetRevaluationRequest
    {
        [DataMember]
        public LANRERIAAssetRevaluationFilter filter;
        [DataMember]
        public List<LANRERIAAssetRevaluationInfo> info_list;
    }
}
