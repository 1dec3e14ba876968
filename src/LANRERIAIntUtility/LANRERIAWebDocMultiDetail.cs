/*
 * Holds one breakdown row in a material line's MultiDetail list: quantities in document, stock,
 * pack and gross-pack terms, weights, five attribute references, and the item, sub-item, branch,
 * godown and UPC as plain id strings rather than IDName pairs. Fields are serialized under their
 * member names, so the lowercase and "Attibute" spellings are part of the serialized form.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebDocMultiDetail
    {
        [DataMember]
        public double PackQty;
        [DataMember]
        public string itemID = string.Empty;
        [DataMember]
        public string subItemID = string.Empty;
        [DataMember]
        public string branchID = string.Empty;
        [DataMember]
        public string godownID = string.Empty;
        [DataMember]
        public IDName Attibute1 = new IDName();
        [DataMember]
        public IDName Attibute2 = new IDName();
        [DataMember]
        public IDName Attibute3 = new IDName();
        [DataMember]
        public double DocQty;
        [DataMember]
        public double StkQty;
        [DataMember]
        public IDName Attibute4 = new IDName();
        [DataMember]
        public IDName Attibute5 = new IDName();
        [DataMember]
        public double GPackQty;
        [DataMember]
        public string ID = string.Empty;
        [DataMember]
        public double GrossWt;
        [DataMember]
        public double TareWt;
        [DataMember]
        public double NetWt;
        [DataMember]
        public string UPCID = string.Empty;
    }
}
