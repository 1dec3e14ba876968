/*
 * Describes a column by sequence, name and width, with child columns nested the same way, so a
 * layout forms a tree.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>A column of a saved grid view layout.</summary>
    [DataContract]
    public class LANRERIAViewColumnDetailInfo
    {
        [DataMember]
        public int Seq;
        [DataMember]
        public string Name = string.Empty;
        [DataMember]
        public int Width;
        /// <summary>
        /// Starts empty, so a leaf column has no children and recursion over the tree stops there.
        /// </summary>
        [DataMember]
        public List<LANRERIAViewColumnDetailInfo> Columns = new List<LANRERIAViewColumnDetailInfo>();
    }
}
