using System;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// One finished-goods row of a production entry whose raw-material requirement is worked out from its BOM.
    /// </summary>
    public class LANRERIAWebInputRMConsumption
    {
        public string ID { get; set; }
        public IDName Branch { get; set; }
        public IDName Division { get; set; }
        public IDName PODetail { get; set; }
        public IDName Item { get; set; }
        public IDName UPC { get; set; }
        public double Qty { get; set; }
        public LANRERIAWebAttributes Attribute { get; set; }

        public LANRERIAWebInputRMConsumption()
        {
            ID = string.Empty;
            Branch = new IDName();
            Division = new IDName();
            PODetail = new IDName();
            Item = new IDName();
            UPC = new IDName();
            Attribute = new LANRERIAWebAttributes();
        }
    }
}
