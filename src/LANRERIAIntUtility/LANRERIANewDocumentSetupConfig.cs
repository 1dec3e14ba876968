using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// A document setup property as sent to the setup screen: what it is, its group, the values it can
    /// take and its default, without the list of documents it applies to.
    /// </summary>
    [DataContract]
    public class LANRERIANewDocumentSetupConfig
    {
        [DataMember] public LANRERIADocumentSetupType PropertyType;
        [DataMember] public string PropertyName = string.Empty;
        [DataMember] public LANRERIADocumentSetupGroupType PropertyGroupType;
        [DataMember] public List<IDName> OptionList = new List<IDName>();
        [DataMember] public bool SingleSelection = true;
        [DataMember] public string DefaultValue = string.Empty;
        [DataMember] public LANRERIATypeOfDocumentSetupType ControlType;

        public LANRERIANewDocumentSetupConfig()
        {
        }

        public LANRERIANewDocumentSetupConfig(LANRERIANewDocumentPropertyConfig config)
        {
            PropertyType = config.PropertyType;
            PropertyName = config.PropertyType.ToString();
            PropertyGroupType = config.PropertyGroupType;
            OptionList = config.OptionList ?? new List<IDName>();
            SingleSelection = config.SingleSelection;
            DefaultValue = config.DefaultValue;
            ControlType = config.ControlType;
        }
    }
}
