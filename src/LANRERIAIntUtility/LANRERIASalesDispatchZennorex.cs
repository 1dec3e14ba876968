using System;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// One dispatch record as the customer's (Zennorex) system sends it: the delivery, the purchase order it fills, the
    /// material and quantity, and the transport; it becomes a sales delivery (GetLANRERIAChallanFromJK).
    /// </summary>
    public class LANRERIASalesDispatchZennorex
    {
        public string DeliveryNumber { get; set; }
        public string DeliveryDate { get; set; }
        public double DeliveryQty { get; set; }
        public string VendorCode { get; set; }
        public string PONumber { get; set; }
        public string MaterialCode { get; set; }
        public string ShipmentNo { get; set; }
        public string ShiptoPartyCode { get; set; }
        public string TransporterCode { get; set; }
        public string TransporterName { get; set; }
        public string TruckNumber { get; set; }
        public string LRNumber { get; set; }
        public string DriverNumber1 { get; set; }
        public string DriverNumber2 { get; set; }
        public string Attribute1 { get; set; }
        public string Attribute2 { get; set; }
        public string Attribute3 { get; set; }
        public string Status { get; set; }
    }
}
