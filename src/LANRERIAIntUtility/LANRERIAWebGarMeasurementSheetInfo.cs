/*
 * Measurement sheet data for a style: the style and garment type IDs, a start date, and one detail
 * row per pair of measurement point and size. Measures and tolerances are strings, so their units
 * and number format are set only by whoever writes and reads them.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>A style's measurement sheet from a date: per point of measurement and size, the measure and its tolerance.</summary>
    [DataContract]
    public partial class LANRERIAWebGarMeasurementSheetInfo
    {
        [DataMember]
        public string StyleID = string.Empty;
        [DataMember]
        public string GarmentTypeID = string.Empty;
        [DataMember]
        public string EffectiveFrom = string.Empty;
        [DataMember]
        public List<LANRERIAWebGarMeasurementSheetDetail> Detail = new List<LANRERIAWebGarMeasurementSheetDetail>();
    }

    [DataContract]
    public partial class LANRERIAWebGarMeasurementSheetDetail
    {
        /// <summary>
        /// Rows are keyed by PointOfMeasurementID and SizeID together, but nothing here stops the
        /// same pair from appearing twice.
        /// </summary>
        [DataMember]
        public string PointOfMeasurementID = string.Empty;
        [DataMember]
        public string SizeID = string.Empty;
        [DataMember]
        public string Actual = string.Empty;
        [DataMember]
        public string Tolerance = string.Empty;
    }
}
