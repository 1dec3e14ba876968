/*
 * Fields combine into a send rule: DocumentID picks the document, MessageType the channel,
 * AutoFire with ValueCondition, Operater and Amount the firing condition, SendTo and SendToFix the
 * recipients, and ReportID, ReportName and AttachedFotmat the attachment. Query, WhereClause,
 * IDColumn and ColumDetail hold the data side as text and column rows; nothing here runs or checks
 * the query.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// An e-mail/SMS message template of a document: the text, when it fires, who gets it, what is
    /// attached, and the query whose columns the text may name.
    /// </summary>
    [DataContract]
    public class LANRERIAWebMessageTemplateInfo
    {
        [DataMember] public string ID = string.Empty;
        [DataMember] public LANRERIAMenuMaster DocumentID;
        [DataMember] public string Name = string.Empty;
        [DataMember] public string Subject = string.Empty;
        [DataMember] public string Message = string.Empty;
        /// <summary>
        /// An unset MessageType is Email, the enum's 0 member.
        /// </summary>
        [DataMember] public LANRERIAWebMessageType MessageType;
        [DataMember] public LANRERIAAutoFire AutoFire;
        [DataMember] public string ValueCondition = string.Empty;
        /// <summary>
        /// Operater is free text; nothing here limits it to a set of operators or relates it to
        /// Amount.
        /// </summary>
        [DataMember] public string Operater = string.Empty;
        [DataMember] public double Amount;
        [DataMember] public bool IsDefault;
        /// <summary>
        /// SendTo holds LANRERIAWebEmailSMSSendTo categories while SendToFix holds plain strings;
        /// both start empty.
        /// </summary>
        [DataMember] public List<LANRERIAWebEmailSMSSendTo> SendTo = new List<LANRERIAWebEmailSMSSendTo>();
        [DataMember] public List<string> SendToFix = new List<string>();
        [DataMember] public string ReportID = string.Empty;
        [DataMember] public List<IDName> ReportName = new List<IDName>();
        [DataMember] public LANRERIAFileTypes AttachedFotmat;
        [DataMember] public bool AuthorizationDefault;
        [DataMember] public string AdditionalTemplateCondition = string.Empty;
        [DataMember] public bool WithDigitalSignature;
        [DataMember] public string DLTApprovalID = string.Empty;
        /// <summary>
        /// DivisionIDs is a single string rather than a list.
        /// </summary>
        [DataMember] public string DivisionIDs = string.Empty;
        [DataMember] public string QueryID = string.Empty;
        /// <summary>
        /// Query and WhereClause are stored as text; this class never executes or escapes them.
        /// </summary>
        [DataMember] public string Query = string.Empty;
        [DataMember] public string WhereClause = string.Empty;
        [DataMember] public string IDColumn = string.Empty;
        /// <summary>
        /// IsFreezed is only a flag here; nothing in this class blocks edits when it is set.
        /// </summary>
        [DataMember] public bool IsFreezed;
        [DataMember] public List<FCANMessageTemplateColumnDetail> ColumDetail = new List<FCANMessageTemplateColumnDetail>();
    }
}
