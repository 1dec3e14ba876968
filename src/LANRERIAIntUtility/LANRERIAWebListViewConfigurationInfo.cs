/*
 * Data contract for a configurable list view. It holds a table name and text fragments stored
 * under query-clause names, and the columns used for ID, search and transfer. It also holds
 * IsCompDB and IsFreezed flags, a list type and the per-column layout in ColumnDetail, which
 * starts empty.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebListViewConfigurationInfo
    {
        [DataMember]
        public string ID = string.Empty;
        [DataMember]
        public int ListType;
        [DataMember]
        public string IDColumn = string.Empty;
        [DataMember]
        public string AllColumn = string.Empty;
        [DataMember]
        public string TableName = string.Empty;
        /// <summary>
        /// FromClause, WhereClause and OrderByClause are stored as raw text, and this class does no
        /// processing on them.
        /// </summary>
        [DataMember]
        public string FromClause = string.Empty;
        [DataMember]
        public string WhereClause = string.Empty;
        [DataMember]
        public string OrderByClause = string.Empty;
        [DataMember]
        public string SearchColumn = string.Empty;
        [DataMember]
        public string TransferColumn = string.Empty;
        /// <summary>
        /// IsCompDB is an int while IsFreezed is a bool, so IsCompDB can carry values other than 0
        /// and 1.
        /// </summary>
        [DataMember]
        public int IsCompDB;
        [DataMember]
        public bool IsFreezed;
        [DataMember]
        public List<LANRERIAWebListViewConfigurationColumnDetail> ColumnDetail = new List<LANRERIAWebListViewConfigurationColumnDetail>();
        /// <summary>
        /// MasterList_EditList is an int selector, and its values are not defined in this class.
        /// </summary>
        [DataMember]
        public int MasterList_EditList;
    }
}
