using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// A document's setup as the setup screen shows it: the properties, the user-wise rights, the
    /// document's user-defined fields and its report launchers.
    /// </summary>
    [DataContract]
    public class FCANDocumentSetupForUI
    {
        [DataMember] public List<LANRERIANewDocumentPropertyDisplay> ListDocumentSetup = new List<LANRERIANewDocumentPropertyDisplay>();
        [DataMember] public List<FCANDocumentSetupUserRow> ListUserSetup = new List<FCANDocumentSetupUserRow>();
        [DataMember] public LANRERIADocumentUDFType DocumentUDFType;
        [DataMember] public List<FCANDocumentSetupAttributeConfigRow> ListDocumentUDFSetup = new List<FCANDocumentSetupAttributeConfigRow>();
        [DataMember] public List<FCANDocumentSetupReportLauncherRow> ListReportLauncherSetup = new List<FCANDocumentSetupReportLauncherRow>();
    }
}
