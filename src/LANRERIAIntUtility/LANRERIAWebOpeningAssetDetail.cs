/*
 * One asset row of an opening asset entry: InvItem and SubItem, Unit and Quantity, GrossAmount, a
 * Remark, the line-level posting GL, attributes, and nested MultiDetail rows.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebOpeningAssetDetail
    {
        [DataMember]
        public LANRERIALineLevelPostingGL LineLevelPostingGL = new LANRERIALineLevelPostingGL();
        /// <summary>
        /// GrossAmount is stored on its own; nothing here derives it from Quantity.
        /// </summary>
        [DataMember]
        public double GrossAmount;
        [DataMember]
        public IDName InvItem = new IDName();
        [DataMember]
        public string ID = string.Empty;
        [DataMember]
        public IDName SubItem = new IDName();
        [DataMember]
        public IDName Unit = new IDName();
        [DataMember]
        public double Quantity;
        [DataMember]
        public string Remark = string.Empty;
        [DataMember]
        public LANRERIAWebAttributes SubDetAttribute = new LANRERIAWebAttributes();
        /// <summary>
        /// MultiDetail starts empty, so a constructed row without sub-rows holds an empty list
        /// rather than null.
        /// </summary>
        [DataMember]
        public List<LANRERIAWebDocMultiDetail> MultiDetail = new List<LANRERIAWebDocMultiDetail>();
    }
}
