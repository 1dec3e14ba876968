/*
 * Records one spreading and cutting entry as a data contract: the shared transaction header,
 * godown, party, spreader and style links, a lot number, cutter and QA names, layer and ply
 * figures, piece counts and Defact totals, with two lists of Defact rows.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebSpreadingCutting
    {
        [DataMember]
        public List<LANRERIAWebSpreadingDefact> SpreadingDefactList = new List<LANRERIAWebSpreadingDefact>();
        [DataMember]
        public List<LANRERIAWebSpreadingCuttingDefact> SpreadingCuttingDefactList = new List<LANRERIAWebSpreadingCuttingDefact>();
        [DataMember]
        public LANRERIAWebTransactionCommonInfo CommonInfo = new LANRERIAWebTransactionCommonInfo();
        [DataMember]
        public IDName Godown = new IDName();
        [DataMember]
        public IDName Party = new IDName();
        [DataMember]
        public IDName Spreader = new IDName();
        [DataMember]
        public IDName Style = new IDName();
        [DataMember]
        public string LotNo = string.Empty;
        [DataMember]
        public string CutterName = string.Empty;
        [DataMember]
        public string QAName = string.Empty;
        /// <summary>
        /// LayerHeight, NoOfSizes and TotalPcs are doubles, while PlyCount and the totals below are
        /// ints.
        /// </summary>
        [DataMember]
        public double LayerHeight;
        [DataMember]
        public double NoOfSizes;
        [DataMember]
        public int PlyCount;
        [DataMember]
        public double TotalPcs;
        [DataMember]
        public int DefactPer;
        /// <summary>
        /// TotalOfNotOK_1, TotalOfNotOK_2 and TotalCuttingDefacts are stored values. Nothing here
        /// sums them from the two lists, so they can differ from the rows.
        /// </summary>
        [DataMember]
        public int TotalOfNotOK_1;
        [DataMember]
        public int TotalOfNotOK_2;
        [DataMember]
        public int TotalCuttingDefacts;
    }
}
