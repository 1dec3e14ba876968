/*
 * Holds four GL/SL pairs named Posting, Inventory, COGS and Fourth, each an IDName allocated on
 * construction except FourthSL.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    // Part of the document/setup classes that hold it (one shape for every holder).
    [DataContract]
    public partial class LANRERIAInventoryDocPostingGL
    {
        [DataMember]
        public IDName PostingGL = new IDName();
        [DataMember]
        public IDName PostingSL = new IDName();
        [DataMember]
        public IDName InventoryGL = new IDName();
        [DataMember]
        public IDName InventorySL = new IDName();
        [DataMember]
        public IDName COGSGL = new IDName();
        [DataMember]
        public IDName COGSSL = new IDName();
        [DataMember]
        public IDName FourthGL = new IDName();
        /// <summary>
        /// FourthSL is a plain string, not an IDName like the other SL slots, so it carries a
        /// single value and starts as string.Empty.
        /// </summary>
        [DataMember]
        public string FourthSL = string.Empty;
    }
}
