/*
 * Describes one print format configured for a document type: the report's id, name and file, the
 * menu type it serves, and its headings and default copies. Flags mark it as default, inactive,
 * frozen, predefined or line-item based, and QueryDetail lists the queries attached to the format.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebConfigurDocumentPrintFormatInfo
    {
        [DataMember]
        public string ReportID = string.Empty;
        [DataMember]
        public string ReportName = string.Empty;
        [DataMember]
        public string FileName = string.Empty;
        [DataMember]
        public LANRERIAMenuMaster ObjectType;
        /// <summary>
        /// IsDefault and AuthorizationDefault are separate flags, and nothing in this class keeps
        /// only one format as default per ObjectType.
        /// </summary>
        [DataMember]
        public bool IsDefault;
        [DataMember]
        public string ReportHeading = string.Empty;
        [DataMember]
        public string ReportSubHeading = string.Empty;
        [DataMember]
        public bool Inactive;
        [DataMember]
        public int DefaultNoOfCopies;
        [DataMember]
        public bool LineItemBased;
        [DataMember]
        public string NextAutoCall = string.Empty;
        [DataMember]
        public bool IsFreezed;
        [DataMember]
        public LANRERIABusinessVertical BusinessVertical;
        [DataMember]
        public int FixLineInDetail;
        [DataMember]
        public bool AuthorizationDefault;
        [DataMember]
        public List<LANRERIAWebConfigurDocumentPrintFormatQueryDetail> QueryDetail = new List<LANRERIAWebConfigurDocumentPrintFormatQueryDetail>();
        [DataMember]
        public bool Predefined;
    }
}
