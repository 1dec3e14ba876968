/*
 * Serializable mapping of a barcode to a party and sub-party, with classification, collection
 * text, packing instruction and BP product code; SetDefaultValuesAndCleanData puts back non-null
 * defaults.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIAWebItemBPBarcodeMappingInfo
    {
        [DataMember]
        public string Barcode = string.Empty;

        [DataMember]
        public IDName Party = new IDName();

        [DataMember]
        public IDName SubParty = new IDName();

        [DataMember]
        public IDName ClassificationCode = new IDName();

        [DataMember]
        public string CollectionText = string.Empty;

        [DataMember]
        public string PackingInstruction = string.Empty;

        [DataMember]
        public string BPProductCode = string.Empty;

        /// <summary>
        /// Replaces each null string with an empty string and each null IDName with a new one,
        /// leaving non-null values untouched; calling it again changes nothing further.
        /// </summary>
        public void SetDefaultValuesAndCleanData()
        {
            Barcode = Barcode ?? string.Empty;
            Party = Party ?? new IDName();
            SubParty = SubParty ?? new IDName();
            ClassificationCode = ClassificationCode ?? new IDName();
            CollectionText = CollectionText ?? string.Empty;
            PackingInstruction = PackingInstruction ?? string.Empty;
            BPProductCode = BPProductCode ?? string.Empty;
        }
    }
}
