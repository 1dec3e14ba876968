/*
 * Overhead setting for one size: a percentage on raw material cost and a fixed cost per unit, with
 * the size given as an IDName.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebGarmentBillOfMaterialSizeWiseOverhead
    {
        [DataMember]
        public IDName Size = new IDName();
        [DataMember]
        public double OverheadPercentageOnRMCost;
        [DataMember]
        public double FixCostPerUnit;
    }
}
