/*
 * Holds one tax code override row for an item within a slab running from SlabFrom to SlabTo, with
 * a row status. The row gives an IDName for each of CST, VAT, CST and VAT with form, IBT local and
 * central, and import or export.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIAWebTaxCodeOverrideInfo
    {
        [DataMember]
        public LANRERIARowStatus RowStatus;

        [DataMember]
        public LANRERIAWebMasterCommonInfo CommonInfo = new LANRERIAWebMasterCommonInfo();

        [DataMember]
        public IDName Item = new IDName();

        /// <summary>
        /// SlabFrom and SlabTo are plain ints, and nothing here checks that SlabFrom is not above
        /// SlabTo.
        /// </summary>
        [DataMember]
        public int SlabFrom;

        [DataMember]
        public int SlabTo;

        [DataMember]
        public IDName CST = new IDName();

        [DataMember]
        public IDName VAT = new IDName();

        [DataMember]
        public IDName CSTWithForm = new IDName();

        [DataMember]
        public IDName VATWithForm = new IDName();

        [DataMember]
        public IDName IBTLocal = new IDName();

        [DataMember]
        public IDName IBTCentral = new IDName();

        [DataMember]
        public IDName ImportExport = new IDName();

        /// <summary>
        /// Every reference field is reset from null to an empty object, so later code can read .id
        /// without a null check. RowStatus and the slab ints need no reset.
        /// </summary>
        public void SetDefaultValuesAndCleanData()
        {
            CommonInfo = CommonInfo ?? new LANRERIAWebMasterCommonInfo();
            Item = Item ?? new IDName();
            CST = CST ?? new IDName();
            VAT = VAT ?? new IDName();
            CSTWithForm = CSTWithForm ?? new IDName();
            VATWithForm = VATWithForm ?? new IDName();
            IBTLocal = IBTLocal ?? new IDName();
            IBTCentral = IBTCentral ?? new IDName();
            ImportExport = ImportExport ?? new IDName();
        }
    }
}
