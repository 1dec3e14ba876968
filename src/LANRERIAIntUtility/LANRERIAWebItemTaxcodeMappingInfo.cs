/*
 * Data contract that maps one ItemID, or one MapMaster ID, to a set of tax code ID strings, one
 * member per tax case. Every string starts empty and Type starts at zero.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIAWebItemTaxcodeMappingInfo
    {
        [DataMember]
        public string ItemID = string.Empty;

        [DataMember]
        public string MapMasterID = string.Empty;

        [DataMember]
        public string TaxCodeIDVat = string.Empty;

        [DataMember]
        public string TaxCodeIDCST = string.Empty;

        /// <summary>
        /// Type is a plain int rather than an enum, so any integer round-trips unchanged; it is
        /// zero when never set.
        /// </summary>
        [DataMember]
        public int Type;

        [DataMember]
        public string TaxCodeIDVatWithForm = string.Empty;

        [DataMember]
        public string TaxCodeIDCSTWithForm = string.Empty;

        [DataMember]
        public string TaxCodeIBTLocalID = string.Empty;

        [DataMember]
        public string TaxCodeIBTCentralID = string.Empty;

        [DataMember]
        public string TaxCodeImportExportID = string.Empty;
    }
}
