using System;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// One barcode of an item and the quantity one scan of it stands for.
    /// </summary>
    public class LANRERIAItemBarcodeInfo
    {
        public string barcode { get; set; }
        public double qty { get; set; }
    }
}
