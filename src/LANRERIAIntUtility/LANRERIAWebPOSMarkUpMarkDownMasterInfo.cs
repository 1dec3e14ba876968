/*
 * Defines a point-of-sale markup or markdown as a data contract. It holds a date, branch and
 * brand, a validity window, and rows that each set a sales rate for an item, sub-item and UPC,
 * with a row status, a defective flag and a remark. Dates and rates are held as strings.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIAWebPOSMarkUpMarkDownMasterInfo
    {
        [DataMember]
        public LANRERIAWebMasterCommonInfo CommonInfo = new LANRERIAWebMasterCommonInfo();

        [DataMember]
        public string Date = string.Empty;

        [DataMember]
        public string BranchID = string.Empty;

        [DataMember]
        public string ValidFrom = string.Empty;

        [DataMember]
        public string ValidUpto = string.Empty;

        [DataMember]
        public string BrandID = string.Empty;

        [DataMember]
        public List<DetailInfo> Detail = new List<DetailInfo>();

        /// <summary>
        /// Restores only header fields and the Detail list; rows inside Detail keep whatever nulls
        /// they arrived with.
        /// </summary>
        public void SetDefaultValuesAndCleanData()
        {
            CommonInfo = CommonInfo ?? new LANRERIAWebMasterCommonInfo();
            Date = Date ?? string.Empty;
            BranchID = BranchID ?? string.Empty;
            ValidFrom = ValidFrom ?? string.Empty;
            ValidUpto = ValidUpto ?? string.Empty;
            BrandID = BrandID ?? string.Empty;
            Detail = Detail ?? new List<DetailInfo>();
        }
    
        [DataContract]
        public class DetailInfo
        {
            [DataMember]
            public LANRERIARowStatus RowStatus;

            [DataMember]
            public string ID = string.Empty;

            [DataMember]
            public IDName Item = new IDName();

            [DataMember]
            public IDName SubItem = new IDName();

            [DataMember]
            public IDName UPC = new IDName();

            /// <summary>
            /// Held as a string, not a number, so any parsing falls to whoever reads the row.
            /// </summary>
            [DataMember]
            public string SalesRate = string.Empty;

            [DataMember]
            public int Defective;

            [DataMember]
            public string Remark = string.Empty;

            [DataMember]
            public string IDMark1 = string.Empty;
        }
    }
}
