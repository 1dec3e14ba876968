/*
 * Data contract for one column of a configured list view: its ID, field name, caption, width,
 * alignment, grid column type, decimal sub-type and row status.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebListViewConfigurationColumnDetail
    {
        [DataMember]
        public string ID = string.Empty;
        [DataMember]
        public string Name = string.Empty;
        [DataMember]
        public string Caption = string.Empty;
        /// <summary>
        /// Width is a plain int, and this class does not check its range.
        /// </summary>
        [DataMember]
        public int Width;
        [DataMember]
        public LANRERIAColumnAlignment Alignment;
        [DataMember]
        public LANRERIAWebGridColumnType ColumnType;
        /// <summary>
        /// Despite its name, Decimal holds a LANRERIAWebGridSubColumnType value, not a number.
        /// </summary>
        [DataMember]
        public LANRERIAWebGridSubColumnType Decimal;
        [DataMember]
        public LANRERIARowStatus RowStatus;
    }
}
