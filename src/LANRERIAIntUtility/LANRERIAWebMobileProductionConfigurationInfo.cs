/*
 * Splits the production tests of one product type into five fixed lists, one per test group, all
 * of LANRERIAWebMobileProductionConfigurationDetail. Groups are fields rather than a keyed
 * collection, so a new group needs a new field.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// The tests a mobile production line runs on one product type, by group.
    /// </summary>
    [DataContract]
    public class LANRERIAWebMobileProductionConfigurationInfo
    {
        [DataMember] public string ProductTypeID = string.Empty;
        [DataMember] public string ProductTypeName = string.Empty;
        /// <summary>
        /// Each list starts empty on a constructed instance, so a group without tests is an empty
        /// list rather than null, unless a serializer that skips constructors leaves a missing one
        /// null.
        /// </summary>
        [DataMember] public List<LANRERIAWebMobileProductionConfigurationDetail> Common_Test = new List<LANRERIAWebMobileProductionConfigurationDetail>();
        [DataMember] public List<LANRERIAWebMobileProductionConfigurationDetail> FTP_Test = new List<LANRERIAWebMobileProductionConfigurationDetail>();
        [DataMember] public List<LANRERIAWebMobileProductionConfigurationDetail> Current_Test = new List<LANRERIAWebMobileProductionConfigurationDetail>();
        [DataMember] public List<LANRERIAWebMobileProductionConfigurationDetail> Antenna_Test = new List<LANRERIAWebMobileProductionConfigurationDetail>();
        [DataMember] public List<LANRERIAWebMobileProductionConfigurationDetail> IMEI_Test = new List<LANRERIAWebMobileProductionConfigurationDetail>();
    }
}
