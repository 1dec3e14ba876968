using System;
using System.Collections.Generic;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// The GPS trail of one field user: the points with their address and time.
    /// </summary>
    public class ABUserTrackingDetail
    {
        public string user_id { get; set; }
        public string user_name { get; set; }
        public List<ABUserTrackingLocationDetail> location_detail { get; set; }
    }

    /// <summary>
    /// One point of a user's trail.
    /// </summary>
    public class ABUserTrackingLocationDetail
    {
        public string location { get; set; }
        public string time { get; set; }
        public string longitude { get; set; }
        public string latitude { get; set; }
    }

    /// <summary>
    /// A user's attendance punch for a day: in and out times and places, and the shift's times.
    /// </summary>
    public class LANRERIAAttendenceStatusInfo
    {
        public string InDateTime { get; set; }
        public string OutDateTime { get; set; }
        public string ShiftInDateTime { get; set; }
        public string ShiftOutDateTime { get; set; }
        public double InLongitude { get; set; }
        public double InLatitude { get; set; }
        public string InLocation { get; set; }
        public double OutLongitude { get; set; }
        public double OutLatitude { get; set; }
        public string OutLocation { get; set; }
    }

    /// <summary>
    /// One measurement of a tailoring order: the point of measurement and its value.
    /// </summary>
    public class LANRERIAMeasurementInfo
    {
        public string PointID { get; set; }
        public string Measurement { get; set; }
    }

    /// <summary>
    /// A gift voucher or prepaid card as sold: its value, balance, validity and whether it was issued and redeemed.
    /// </summary>
    public class LANRERIAGiftVoucherDetail
    {
        public double Amount { get; set; }
        public double Balance { get; set; }
        public string ValidFrom { get; set; }
        public string ValidUpto { get; set; }
        public string CardSalesDate { get; set; }
        public int ValidFromDays { get; set; }
        public int ValidUptoDays { get; set; }
        public CardValidityType ValidFromType { get; set; }
        public CardValidityType ValidUptoType { get; set; }
        public int Redim { get; set; }
        public bool Issued { get; set; }
    }

    /// <summary>
    /// The tax code that applies to an item for a party and its rate.
    /// </summary>
    public class LANRERIAItemTaxcodeInfo
    {
        public IDName Taxcode { get; set; }
        public double TaxRate { get; set; }

        public LANRERIAItemTaxcodeInfo()
        {
            Taxcode = new IDName();
        }
    }
}
