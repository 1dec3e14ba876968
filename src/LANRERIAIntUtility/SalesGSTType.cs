namespace LANRERIAIntUtility
{
    /// <summary>The GST treatment of a sale (or purchase): local, central, export, SEZ, reverse charge, ...</summary>
    public enum SalesGSTType
    {
        GSTApplicabe = 0,
        Central = 1,
        B2C_large = 2,
        ECommerce = 3,
        Online = 4,
        RCM = 5,
        SEZ = 6,
        Export = 7,
        ExportWithIGST = 8,
        ExportWithUT = 9,
        ExportWithCS = 10,
        Import = 11,
        ServiceProviderSkippingGRNPL = 12,
        export_goods_upon_payment = 13,
        export_goods_without_payment = 14
    }
}
