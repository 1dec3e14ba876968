/*
 * Describes a document setup property, filled by one of three constructors. The first takes an
 * enum type whose members become the options. The second takes a ready option list. The third
 * takes an explicit control type and sets no options. The enum path first chains into the list
 * constructor with an empty list, then appends the members. Null lists and a null default value
 * are replaced with empty ones, so readers can loop and compare without null checks.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// One document setup property: its group, the documents it applies to and the values it can take
    /// (an option list, or the kind of control that edits it).
    /// </summary>
    [DataContract]
    public class LANRERIANewDocumentPropertyConfig
    {
        [DataMember]
        public LANRERIADocumentSetupType PropertyType;

        [DataMember]
        public LANRERIADocumentSetupGroupType PropertyGroupType;

        [DataMember]
        public List<LANRERIAMenuMaster> ApplicableDocuments = new List<LANRERIAMenuMaster>();

        [DataMember]
        public List<IDName> OptionList = new List<IDName>();

        [DataMember]
        public bool SingleSelection = true;

        [DataMember]
        public string DefaultValue = string.Empty;

        [DataMember]
        public LANRERIATypeOfDocumentSetupType ControlType = LANRERIATypeOfDocumentSetupType.UNDEFINE;

        /// <summary>
        /// Used by serializers and by callers that set fields themselves. The field initializers
        /// give empty lists, single selection and an UNDEFINE control type.
        /// </summary>
        public LANRERIANewDocumentPropertyConfig()
        {
        }

        /// <summary>
        /// The options are the members of the enum OptionType: id is the member's value, name its name.
        /// </summary>
        public LANRERIANewDocumentPropertyConfig(LANRERIADocumentSetupType propertyType, LANRERIADocumentSetupGroupType propertyGroupType, List<LANRERIAMenuMaster> applicableDocuments, Type OptionType, bool singleSelection, string defaultValue)
            : this(propertyType, propertyGroupType, applicableDocuments, new List<IDName>(), singleSelection, defaultValue)
        {
            // A null or non-enum type leaves OptionList empty rather than failing.
            if (OptionType != null && OptionType.IsEnum)
            {
                foreach (object value in Enum.GetValues(OptionType))
                {
                    // The id is the member's numeric value as text, so a member Foo = 3 gives id
                    // "3" and name "Foo". Entries follow the order Enum.GetValues returns.
                    OptionList.Add(new IDName(Convert.ToInt32(value).ToString(), value.ToString()));
                }
            }
        }

        public LANRERIANewDocumentPropertyConfig(LANRERIADocumentSetupType propertyType, LANRERIADocumentSetupGroupType propertyGroupType, List<LANRERIAMenuMaster> applicableDocuments, List<IDName> optionList, bool singleSelection, string defaultValue)
        {
            PropertyType = propertyType;
            PropertyGroupType = propertyGroupType;
            ApplicableDocuments = applicableDocuments ?? new List<LANRERIAMenuMaster>();
            OptionList = optionList ?? new List<IDName>();
            SingleSelection = singleSelection;
            DefaultValue = defaultValue ?? string.Empty;
            // Multiselect is chosen only when singleSelection is false; a single-selection
            // property keeps UNDEFINE.
            ControlType = singleSelection ? LANRERIATypeOfDocumentSetupType.UNDEFINE : LANRERIATypeOfDocumentSetupType.Multiselect;
        }

        /// <summary>
        /// Sets no options: OptionList keeps its empty initializer, and SingleSelection stays true
        /// whatever control type is passed.
        /// </summary>
        public LANRERIANewDocumentPropertyConfig(LANRERIADocumentSetupType propertyType, LANRERIADocumentSetupGroupType propertyGroupType, List<LANRERIAMenuMaster> applicableDocuments, LANRERIATypeOfDocumentSetupType controlType, string defaultValue)
        {
            PropertyType = propertyType;
            PropertyGroupType = propertyGroupType;
            ApplicableDocuments = applicableDocuments ?? new List<LANRERIAMenuMaster>();
            ControlType = controlType;
            DefaultValue = defaultValue ?? string.Empty;
        }
    }
}
