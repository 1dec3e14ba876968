/*
 * Serializable sub-item master holding an ItemID string and a list of nested detail rows. Each row
 * carries its own common master info, inventory GL and SL references, dimensions, pack ratios,
 * rates and EN code settings. Each row's helpers hand that row's CommonInfo to master numbering
 * and voucher authorization, so both work per row rather than once for the outer object.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebItemSubMasterInfo
    {
        [DataMember]
        public List<LANRERIAWebItemSubMasterDetail> SubItemDetail = new List<LANRERIAWebItemSubMasterDetail>();
        [DataMember]
        public string ItemID = string.Empty;

        [DataContract]
        public partial class LANRERIAWebItemSubMasterDetail
        {
            [DataMember]
            public IDName InventoryGL = new IDName();
            [DataMember]
            public IDName InventorySL = new IDName();
            /// <summary>
            /// CommonInfo is declared below, but field initializers run before any constructor
            /// body, so on a constructed row it is already set when this is called.
            /// </summary>
            public LANRERIAInputFor_GetMasterNumber InputFor_GetMasterNumber()
            {
                return CommonInfo.InputFor_GetMasterNumber();
            }

            public LANRERIAWebVoucherAuthorizationInfo InputFor_VoucherAuthorizationInfo()
            {
                return new LANRERIAWebVoucherAuthorizationInfo(CommonInfo);
            }
            [DataMember]
            public LANRERIAWebMasterCommonInfo CommonInfo = new LANRERIAWebMasterCommonInfo();
            /// <summary>
            /// Dimensions, volume and weights are doubles that start at 0; nothing here derives
            /// Volume from Length, Width and Height.
            /// </summary>
            [DataMember]
            public double Length;
            [DataMember]
            public double Width;
            [DataMember]
            public double Height;
            [DataMember]
            public double Volume;
            [DataMember]
            public double Weight;
            [DataMember]
            public double WeightCBM;
            [DataMember]
            public double PackVsStock;
            [DataMember]
            public double GPackVsPack;
            [DataMember]
            public string MappingCode = string.Empty;
            [DataMember]
            public IDName CorrectionFactor = new IDName();
            [DataMember]
            public IDName PackUnit = new IDName();
            [DataMember]
            public IDName GPackUnit = new IDName();
            [DataMember]
            public IDName SubItemBasedOn = new IDName();
            [DataMember]
            public double SalesRate;
            [DataMember]
            public double PurchaseRate;
            /// <summary>
            /// RequiredENCode starts false and ENCodeNo starts at 0; the prefix and code strings
            /// start empty.
            /// </summary>
            [DataMember]
            public bool RequiredENCode;
            [DataMember]
            public string ENCode = string.Empty;
            [DataMember]
            public string ENCodePrefix = string.Empty;
            [DataMember]
            public int ENCodeNo;
        }
    }
}
